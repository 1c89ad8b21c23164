using System.Collections.Generic;

namespace WebService
{
    /// <summary>
    /// Структура для класса ReaderDataEAS
    /// </summary>

    public class ReaderData_EAS_Get
    {
        /// <summary>
        /// Класс ReaderDataEAS
        /// </summary>
        public ReaderDataEAS ReaderData_EAS_GetResult = new ReaderDataEAS();
    }

    //
    // Результат чтения с EAS - Out

    public class ReaderDataEAS
    {
        /// <summary>
        /// Если ридер открыт - true
        /// </summary>
        public bool IsReaderOpen { get; set; }

        /// <summary>
        /// Список меток, которые были прочитаны
        /// </summary>
        public List<Label> Labels = new List<Label>();
    }

    //
    // метка
    public class Label
    {
        /// <summary>
        /// Состояние EAS вкл/откл
        /// </summary>
        public bool EAS { get; set; }

        /// <summary>
        /// UID метки
        /// </summary>
        public string Value { get; set; }
    }
}
