using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;

namespace WebService
{
    /// <summary>
    /// Структура для интерфейса RFID
    /// </summary>

    //
    // 1 - Out_int - int

    //
    // метод на проверку EAS

    public class Label_EAS_Check
    {
        /// <summary>
        /// Numeric result code of the EAS check; it is an int rather than a bool, so callers must
        /// compare it against the codes, not treat it as true or false.
        /// </summary>
        public int Label_EAS_CheckResult { get; set; }
    }

    //
    // 2 - In - string

    //
    // метод к EAS
    public class Label_EAS_ASK
    {
        /// <summary>
        /// Tag UID as the reader reports it in Labels[].Value; the other request classes take the
        /// same form.
        /// </summary>
        public string Label { get; set; }
    }

    //
    // 3 - Out_bool - bool

    //
    // метод на блокировку
    public class Label_Lock
    {
        /// <summary>
        /// True only when the lock succeeded; locking is meant to stop further writes to the tag.
        /// </summary>
        public Boolean Label_LockResult { get; set; }
    }

    //
    // 4 - In - string

    //
    // метод к блокировке
    public class Label_Lock_ASK
    {
        public string Label { get; set; }
    }

    //
    // 5 - Out_int - int

    //
    // метод установки EAS
    public class Label_EAS_Set
    {
        /// <summary>
        /// Numeric result code of setting EAS, returned like the check result.
        /// </summary>
        public int Label_EAS_SetResult { get; set; }
    }

    //
    // 6 - In - string

    //
    // метод к установке EAS
    public class Label_EAS_Set_ASK
    {
        public string Label { get; set; }
        /// <summary>
        /// Requested EAS state for the tag given in Label, passed as an int.
        /// </summary>
        public int Value { get; set; }
    }

    //
    // 7 - Out_int - int

    //
    // метод инициализации тома
    public class Label_Danish_Book_Init
    {
        /// <summary>
        /// Result code of writing initial item data to the tag.
        /// </summary>
        public int Label_Danish_Book_InitResult { get; set; }
    }

    //
    // 8 - In - string

    //
    // метод инициализации тома
    public class Label_Danish_Book_Init_ASK
    {
        public string Label { get; set; }
    }

    //
    // 9 - Out_int - int

    //
    // метод инициализации карты
    public class Label_Danish_UserCard_Init
    {
        /// <summary>
        /// Result code of writing initial patron-card data; it is kept apart from book init because
        /// cards and items use different usage types.
        /// </summary>
        public int Label_Danish_UserCard_InitResult { get; set; }
    }

    //
    // 10 - In - string

    //
    // метод инициализации карты
    public class Label_Danish_UserCard_Init_ASK
    {
        public string Label { get; set; }
    }

    //
    // 11 - Out_DanishLabel - класс Danish

    //
    // метод чтения Danish
    public class Label_Danish_DataRead
    {
        /// <summary>
        /// Класс Danish
        /// </summary>
        public Danish Label_Danish_DataReadResult = new Danish();
    }

    //
    // 12 - In - string

    //
    //  метод к чтению Danish
    public class Label_Danish_DataRead_ASK
    {
        public string Label { get; set; }
    }

    //
    // 13 - Out_int - int

    //
    //  метод записи параметров Danish
    public class Label_Danish_DataWrite
    {
        /// <summary>
        /// Result code of the write, with the same int convention as the other operations.
        /// </summary>
        public int Label_Danish_DataWriteResult { get; set; }
    }

    //
    // 14 - In - string, -string, string, string

    //
    // метод записи параметров Danish
    public class Label_Danish_DataWrite_ASK
    {
        /// <summary>
        /// The tag to write; the three fields below are written to it together.
        /// </summary>
        public string Label { get; set; }
        public string TypeUsage { get; set; }
        public string PrimaryItemId { get; set; }
        public string ISIL { get; set; }
    }
}
