/*
 * Wraps a COM reader object behind methods that read tags and set, clear or check a tag's EAS
 * mark. The constructor creates the COM object and opens the reader, recording the outcome in
 * BReaderIsConnected. Every tag operation runs under one static lock. An operation that finds the
 * reader not connected returns its default ("" or false) without calling COM. Exceptions from the
 * COM calls are logged and swallowed, so callers receive the default result instead. OnStop closes
 * the reader when the service stops.
 */
using System;
using System.Diagnostics;

namespace WebService
{
    public class RFIDReader
    {
        /// <summary>
        /// Set only by ConnectReader and read by the REST layer to report reader state; it stays
        /// false when COM creation fails, OpenReader returns false or OpenReader throws.
        /// </summary>
        public bool BReaderIsConnected;

        private bool isConnected;
        /// <summary>
        /// Static, so the lock serializes COM access across all RFIDReader instances, not just
        /// within one.
        /// </summary>
        private static readonly object RFIDReaderLocker = new object();

        /// <summary>
        /// Stays null when InitCOM fails; BReaderIsConnected is then false, which keeps the tag
        /// operations from dereferencing it.
        /// </summary>
        private ClassAx myCOM;
        public RFIDReader()
        {
            ConnectReader();
        }

        /// <summary>
        /// Returns the raw string filled by the COM call, or "" when disconnected or when the call
        /// throws; RestServices.ParseTags splits this text on ';' and cuts each entry at its last
        /// ':'.
        /// </summary>
        public string ReadTags()
        {
            string readtag = "";

            short type = 1;//0 is MifareOneUltralight,1 is iso6B,2 is iso6C
            lock (RFIDReaderLocker)
            {
                if (BReaderIsConnected)
                {
                    try
                    {
                        myCOM.ReadTags(out readtag, type);
                    }
                    catch (Exception e)
                    {
                        Logger.WriteMessage("Ошибка чтения меток: " + e.Message, EventLogEntryType.Error);
                    }
                }
            }
            return readtag;
        }
        /// <summary>
        /// True only when the reader is connected and the COM SignTag call reports success; a fixed
        /// value of 1 is passed along with the EPC.
        /// </summary>
        public bool SignTag(string szTagEPC)
        {
            bool bResult=false;

            double value = 1;
            lock (RFIDReaderLocker)
            {
                if (BReaderIsConnected)
                {
                    try
                    {
                        bResult = myCOM.SignTag(szTagEPC, value);
                    }
                    catch (Exception e)
                    {
                        Logger.WriteMessage("Ошибка записи EAS: " + e.Message, EventLogEntryType.Error);
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// Mirror of SignTag for removing the mark: false when disconnected or when the COM call
        /// throws.
        /// </summary>
        public bool ClearSign(string szTagEPC)
        {
            bool bResult = false;
            lock (RFIDReaderLocker)
            {
                if (BReaderIsConnected)
                {
                    try
                    {
                        bResult = myCOM.ClearSign(szTagEPC);
                    }
                    catch (Exception e)
                    {
                        Logger.WriteMessage("Ошибка сброса EAS: " + e.Message, EventLogEntryType.Error);
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// The COM call reports through an out string rather than a return value, so the result is
        /// derived from that string.
        /// </summary>
        public bool CheckTag(string szTagEPC)
        {
            bool bResult = false;
            string texSignstring = "";
            lock (RFIDReaderLocker)
            {
                try
                {
                    if (BReaderIsConnected)
                    { myCOM.CheckTag(szTagEPC, out texSignstring); }
                    // Any non-empty string counts as a set EAS mark; when disconnected the string
                    // keeps its initial "" and the result is false.
                    if (texSignstring.Length != 0)
                        bResult = true;
                }
                catch (Exception e)
                {
                    Logger.WriteMessage("Ошибка проверки EAS: " + e.Message, EventLogEntryType.Error);
                }
            }
            return bResult;
        }


        public bool LockTag(string szTagEPC)
        {
            bool bResult = false;
            lock (RFIDReaderLocker)
            {

                if (BReaderIsConnected)
                {
                }
            }
            return bResult;
        }

        /// <summary>
        /// When InitCOM fails, this returns without touching BReaderIsConnected, which keeps its
        /// default false; an exception from OpenReader is logged and also leaves it false.
        /// </summary>
        private void ConnectReader()
        {
            if (InitCOM())
            {
                try
                {
                    if (myCOM.OpenReader(1))
                    {
                        BReaderIsConnected = true;
                        Logger.WriteMessage("Reader opened", EventLogEntryType.Information);
                    }
                    else
                    {
                        BReaderIsConnected = false;
                        Logger.WriteMessage("Can't open reader", EventLogEntryType.Warning);
                    }
                }
                catch (Exception e)
                {
                    Logger.WriteMessage("Нет ответа от COM-объекта", EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// myCOM is null when InitCOM failed; that exception, like any thrown by CloseReader, is
        /// swallowed so the stop message is still logged.
        /// </summary>
        public void OnStop()
        {
            try
            {
                myCOM.CloseReader();
            }
            catch (Exception e)
            {
            }

            Logger.WriteMessage("Служба остановлена", EventLogEntryType.Information);
        }

        /// <summary>
        /// Returns false after logging when the COM object cannot be constructed, which tells
        /// ConnectReader not to try opening the reader.
        /// </summary>
        private bool InitCOM()
        {
            try
            {
                myCOM = new ClassAx();
            }
            catch (Exception e)
            {
                Logger.WriteMessage("COM-объект не доступен", EventLogEntryType.Error);
                return false;
            }
            return true;
        }
    }
}
