using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;

namespace WebService
{
    /// <summary>
    /// Структура для класса ReaderDanish
    /// </summary>

    //
    // Результат чтения - Out

    public class ReaderDataDanish
    {
        /// <summary>
        /// Если ридер открыт - true
        /// </summary>
        public bool IsReaderOpen { get; set; }

        /// <summary>
        /// Список меток, которые были прочитаны
        /// </summary>
        public List<LabelDanish> Labels = new List<LabelDanish>();
    }

    //
    // метка
    public class LabelDanish
    {
        /// <summary>
        /// Состояние EAS вкл/откл
        /// </summary>
        public bool EAS { get; set; }

        /// <summary>
        /// UID метки
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Класс Danish
        /// </summary>
        public Danish Danish = new Danish();
    }

    /// <summary>
    /// Danish library data model fields of one tag, as returned in each LabelDanish and by the
    /// Danish_DataRead operation.
    /// </summary>
    public class Danish
    {
        /// <summary>
        /// Library identifier held on the tag; Danish_DataWrite takes it as a string in
        /// Label_Danish_DataWrite_ASK.
        /// </summary>
        public string ISIL { get; set; }

        public int OperationStatus { get; set; }

        /// <summary>
        /// Item or card number; kept as a string so that leading zeros survive the JSON round trip.
        /// </summary>
        public string PrimaryItemId { get; set; }

        public string TypeUsage { get; set; }
    }
}
