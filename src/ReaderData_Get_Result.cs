using System.Collections.Generic;

namespace WebService
{
    /// <summary>
    /// Структура для класса ReaderData
    /// </summary>

    public class ReaderData_Get_Result
    {
        /// <summary>
        /// Класс ReaderData
        /// </summary>
        public ReaderData ReaderData_GetResult = new ReaderData();
    }

    //
    // Результат чтения - Out

    public class ReaderData
    {
        /// <summary>
        /// Если ридер открыт - true
        /// </summary>
        public bool IsReaderOpen { get; set; }

        /// <summary>
        /// Список меток, которые были прочитаны
        /// </summary>
        public List<Labels> Labels = new List<Labels>();
    }

    //
    // метка
    public class Labels
    {
        /// <summary>
        /// UID метки
        /// </summary>
        public string Value { get; set; }
    }
}
