using System;

namespace WebService
{
    /// <summary>
    /// Adapter that implements InterfaceRFID by passing each call to the SkyeRDAx COM control,
    /// which the constructor creates and this class keeps for its whole life.
    /// </summary>
    class ClassAx : InterfaceRFID
    {
        //---------------------------------------ЭЛЕМЕНТЫ КЛАССА-------------------------------------
        //ЭЛЕМЕНТЫ СВЯЗИ С РИДЕРОМ
        public SKYERDAXLib.SkyeRDAx mySOLRETORActiveX;
        public ClassAx()
        {
            mySOLRETORActiveX = new SKYERDAXLib.SkyeRDAx();
        }
        public bool OpenReader(short repeats)
        {
            return mySOLRETORActiveX.OpenReader(repeats);
        }
        public bool CloseReader()
        {
            return mySOLRETORActiveX.CloseReader();
        }
        /// <summary>
        /// Считывает все видимые метки и возвращает в строке EPC через разделитель
        /// </summary>
        public bool ReadTags(out string _tags, short _attempts=1)
        {
            // The success flag is always true here; an empty string from the control is passed
            // back as is.
            _tags = mySOLRETORActiveX.ReadTags(_attempts);
            return true;
        }
        /// <summary>
        /// Запись подписи в регистр RES (результат ЭЦП) метки
        /// </summary>
        public bool SignTag(string _tag, double _sign)
        {
           return mySOLRETORActiveX.SignTag(_tag, _sign);
        }
        /// <summary>
        /// Does nothing with the tag and always reports success.
        /// </summary>
        public bool LockTag(string _tag, short mem_bank)
        {
            return true;
        }
        /// <summary>
        /// Запись 0 в регистр RES (результат ЭЦП) метки
        /// </summary>
        public bool ClearSign(string _tag)
        {
            return mySOLRETORActiveX.ClearSign(_tag);
        }
        /// <summary>
        /// Вернуть ИД и зашифрованное содержимое регистра BLOCK0_63 в виде строки
        /// </summary>
        public bool CheckTag(string _tag, out string _data)
        {
            // Always returns true, so callers learn of a failed read only through the contents of
            // _data.
            _data=mySOLRETORActiveX.CheckTag(_tag);
            return true;
        }
        /// <summary>
        ///   Считывает версию прошивки
        /// </summary>
        public bool ReaderVersion(out string _version)
        {
            _version = mySOLRETORActiveX.ReaderVersion();
            return true;
        }
        /// <summary>
        /// The requested power is ignored and true is always returned.
        /// </summary>
        public bool SetPower(int _power)
        {
            return true;
        }
        public int GetPower()
        {
            return  mySOLRETORActiveX.GetPower();
        }
        public int GetOptimalPower()
        {
            // Returns the current power from the control; no separate optimal value is computed.
            return mySOLRETORActiveX.GetPower();
        }
        public int GetError(out string _errtxt)
        {
            short Error=0;

            _errtxt = "";
            // A COM exception is caught so this method still returns the code, which stays 0 if
            // GetError throws before setting it, with the exception's text in _errtxt.
            try
            {
                _errtxt=mySOLRETORActiveX.GetError(ref Error);
            }
            catch (Exception exc)
            {
                string _msgtxt = "error\n";
                _msgtxt += exc;
                _errtxt = _msgtxt;
            }
            return Error;
        }
    }
}
