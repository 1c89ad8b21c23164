/*
 * Serves a web terminal over WCF REST, exposing the shared WebAdaptorService.RFIDReader. Each
 * public operation adds CORS headers, parses the raw request message where it takes input, and
 * calls the reader. It returns a result object whose status value encodes success, failure or a
 * closed reader. Request bodies are XML that the ParseTag*_ASK helpers rename from "root" to the
 * request type and deserialize. Tag IDs leave through ParseTags, which trims ConstEPC leading
 * characters and may convert to decimal, and return through LongTagEPC, which maps them back to
 * full EPCs using the cached LabelList.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Activation;


namespace WebService
{
    /// <summary>
    /// WebServiceHost is given an existing RestServices object in WebAdaptorService, which WCF
    /// accepts only with InstanceContextMode.Single; with ConcurrencyMode.Single that one object
    /// handles one request at a time, so LabelList carries over between requests.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single,
    ConcurrencyMode = ConcurrencyMode.Single, IncludeExceptionDetailInFaults = true)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class RestServices: IRESTServices
    {
        /// <summary>
        /// Настройка связи с веб-терминалом
        /// </summary>
        /// <returns></returns>
        public string Options()
        {
            // Answers CORS preflight: for an OPTIONS request it adds the allowed methods and
            // headers and returns null; for any other method only the wildcard origin header is
            // added and "" is returned.
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
            if (WebOperationContext.Current.IncomingRequest.Method == "OPTIONS")
            {

                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Methods", "POST, OPTIONS, GET");
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Headers", "Content-Type, Accept, Authorization, x-requested-with");
                return null;

            }

            return "";
        }

        public ReaderData_Get_Result GetData()
        {
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
            // The extra CORS headers are added only for POST; the tag read that follows is the
            // same whatever the method.
            if (WebOperationContext.Current.IncomingRequest.Method == "POST")
            {

                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Methods", "POST, OPTIONS, GET");
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Headers", "Content-Type, Accept, Authorization, x-requested-with");
            }



            return ReadTags();
        }

        /// <summary>
        /// Builds the label list from one reader read. IsReaderOpen is only ever set to true here,
        /// so a closed reader leaves it at its constructed value.
        /// </summary>
        private ReaderData_Get_Result ReadTags()
        {
            ReaderData_Get_Result Result = new ReaderData_Get_Result();

            string StrRes = "";
            List<Labels> LabVals = new List<Labels>();
            try
            {
                // Being disconnected does not stop the read: ReadTags then returns "", and the
                // response carries an empty Labels list.
                if (WebAdaptorService.RFIDReader.BReaderIsConnected)
                    Result.ReaderData_GetResult.IsReaderOpen = true;

                // Besides returning display IDs, ParseTags replaces LabelList, which LongTagEPC in
                // later requests matches against.
                StrRes = WebAdaptorService.RFIDReader.ReadTags();

                List<string> Tags;
                Tags = ParseTags(StrRes);
                Labels LabVal;
                foreach (var item in Tags)
                {
                    LabVal = new Labels();
                    LabVal.Value = item;
                    LabVals.Add(LabVal);
                }
                // An exception before this line, such as a raw entry with no ':' making
                // Substring(0, -1) throw, is logged and leaves Labels unset in the returned
                // result.
                Result.ReaderData_GetResult.Labels = LabVals;

            }
            catch (Exception e)
            {
                Logger.WriteMessage("Ошибка разбора меток: " + e.Message, EventLogEntryType.Error);
            }

            return Result;
        }


        /// <summary>
        /// Добавление связи с EAS
        /// </summary>
        /// <returns></returns>
        public ReaderData_EAS_Get GetDataEAS()
        {
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
            if (WebOperationContext.Current.IncomingRequest.Method == "POST")
            {

                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Methods", "POST, OPTIONS, GET");
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Headers", "Content-Type, Accept, Authorization, x-requested-with");
            }

            return ReadTagsEAS();
        }

        /// <summary>
        /// Same flow as ReadTags, plus a per-tag EAS flag when CheckEAS is enabled; with CheckEAS
        /// off, EAS keeps the value Label is constructed with.
        /// </summary>
        private ReaderData_EAS_Get ReadTagsEAS()
        {
            ReaderData_EAS_Get Result = new ReaderData_EAS_Get();

            string StrRes = "";
            List<Label> LabVals = new List<Label>();

            try
            {
                if (WebAdaptorService.RFIDReader.BReaderIsConnected)
                    Result.ReaderData_EAS_GetResult.IsReaderOpen = true;

                StrRes = WebAdaptorService.RFIDReader.ReadTags();

                List<string> Tags;
                Tags = ParseTags(StrRes);
                Label LabVal;
                foreach (var item in Tags)
                {
                    LabVal = new Label();
                    LabVal.Value = item;

                    // CheckTag needs the full EPC, so each display ID is mapped back with
                    // LongTagEPC, which succeeds because ParseTags has just refilled LabelList
                    // from this same read.
                    if (global::WebService.Properties.Settings.Default.CheckEAS)
                    {

                        LabVal.EAS = WebAdaptorService.RFIDReader.CheckTag(LongTagEPC(item));

                        // With InvertEAS false the reported flag is the negation of CheckTag, so a
                        // tag carrying a mark reports false; with InvertEAS true CheckTag's result
                        // is reported unchanged.
                        if (!(global::WebService.Properties.Settings.Default.InvertEAS))
                        LabVal.EAS = !(LabVal.EAS );
                    }

                    LabVals.Add(LabVal);
                }
                Result.ReaderData_EAS_GetResult.Labels = LabVals;

            }
            catch (Exception e)
            {
                Logger.WriteMessage("Ошибка разбора меток: " + e.Message, EventLogEntryType.Error);
            }

            return Result;

        }

        /// <summary>
        /// Получить данные с EAS по стандарту Danish
        /// </summary>
        /// <returns></returns>
        public ReaderData_EAS_DanishGet GetDataDanishEAS()
        {
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
            if (WebOperationContext.Current.IncomingRequest.Method == "POST")
            {

                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Methods", "POST, OPTIONS, GET");
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Headers", "Content-Type, Accept, Authorization, x-requested-with");
            }


            // Reports only whether the reader is open; no tag data is read here, and an exception
            // from the check is swallowed.
            ReaderData_EAS_DanishGet Result = new ReaderData_EAS_DanishGet();

            try
            {
                if (WebAdaptorService.RFIDReader.BReaderIsConnected)
                    Result.ReaderData_EAS_Danish_GetResult.IsReaderOpen = true;

            }
            catch (Exception e)
            {
            }


            return Result;

        }

        /// <summary>
        /// EAS_Check
        /// </summary>
        /// <returns></returns>
        public Label_EAS_Check EASCheck()
        {
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
            if (WebOperationContext.Current.IncomingRequest.Method == "POST")
            {

                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Methods", "POST, OPTIONS, GET");
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Headers", "Content-Type, Accept, Authorization, x-requested-with");

            }

            // The whole incoming message, converted to text, is what ParseTagEAS_ASK deserializes.
            string Param = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();


            Label_EAS_Check Result = new Label_EAS_Check();
            Label_EAS_ASK EAS_Param = new Label_EAS_ASK();
            // A parse or mapping exception is swallowed, leaving EAS_Param as a freshly
            // constructed Label_EAS_ASK whose Label is then passed to CheckTag as it is.
            try
            {
                EAS_Param = ParseTagEAS_ASK(Param);

                EAS_Param.Label = LongTagEPC(EAS_Param.Label);

            }
            catch (Exception e)
            {
            }

            try
            {
                // Result codes: -1 when the reader is closed or an exception escapes; otherwise 1
                // or 0. With InvertEAS true, a marked tag gives 1; with InvertEAS false the
                // mapping flips and a marked tag gives 0. CheckTag itself returns false on COM
                // errors, so those become a normal 0 or 1.
                if (WebAdaptorService.RFIDReader.BReaderIsConnected)
                {
                    if (global::WebService.Properties.Settings.Default.InvertEAS)
                    {
                        if (WebAdaptorService.RFIDReader.CheckTag(EAS_Param.Label))
                            Result.Label_EAS_CheckResult = 1;
                        else
                            Result.Label_EAS_CheckResult = 0;
                    }
                    else
                    {
                        if (WebAdaptorService.RFIDReader.CheckTag(EAS_Param.Label))
                            Result.Label_EAS_CheckResult = 0;
                        else
                            Result.Label_EAS_CheckResult = 1;
                    }

                }
                else
                {
                    Result.Label_EAS_CheckResult = -1;
                }
            }
            catch (Exception e)
            {
                Result.Label_EAS_CheckResult = -1;
            }

            return Result;

        }

        public Label_Lock LockTag()
        {
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
            if (WebOperationContext.Current.IncomingRequest.Method == "POST")
            {
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Methods", "POST, OPTIONS, GET");
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Headers", "Content-Type, Accept, Authorization, x-requested-with");

            }
            // The label is parsed and mapped to a full EPC in the same way as in EASCheck, with
            // parse errors swallowed.
            string Param = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
            Label_Lock Result = new Label_Lock();
            Label_Lock_ASK EAS_Param = new Label_Lock_ASK();
            try
            {
                EAS_Param = ParseTagLock_ASK(Param);
                EAS_Param.Label = LongTagEPC(EAS_Param.Label);
            }
            catch (Exception e)
            {
            }

            try
            {
                if (WebAdaptorService.RFIDReader.BReaderIsConnected)
                {
                    Result.Label_LockResult = false;
                }
                else
                {
                    Result.Label_LockResult = false;
                }
            }
            catch (Exception e)
            {
                Result.Label_LockResult = false;
            }

            return Result;

        }

        /// <summary>
        /// Returns 1 only when the reader is open, a label is present and the sign or clear call
        /// reports success; every other path returns 0.
        /// </summary>
        public Label_EAS_Set EASSet()
        {
            bool boOut = false;
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
            if (WebOperationContext.Current.IncomingRequest.Method == "POST")
            {
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Methods", "POST, OPTIONS, GET");
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Headers", "Content-Type, Accept, Authorization, x-requested-with");
            }
            string Param = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
            XmlDocument doc = new XmlDocument();

            // This runs outside any try, so a body that is not well-formed XML throws out of the
            // operation and reaches the client as a WCF fault, with details because
            // IncludeExceptionDetailInFaults is on.
            doc.LoadXml(Param);
            
            Label_EAS_Set Result = new Label_EAS_Set();
            
            Result.Label_EAS_SetResult = 0;
            
            Label_EAS_Set_ASK EAS_Param = new Label_EAS_Set_ASK();

            try
            {
                EAS_Param = ParseTagEASSet_ASK(Param);
                EAS_Param.Label = LongTagEPC(EAS_Param.Label);
            }
            catch (Exception e) { }

            try
            {
                // A request without a label reaches here with Label null and gets 0 without
                // touching the reader.
                if (WebAdaptorService.RFIDReader.BReaderIsConnected && EAS_Param.Label!=null)
                {
                    // InvertEAS flips the meaning of Value exactly as it flips EASCheck. With
                    // InvertEAS true, Value 1 signs the tag, CheckTag is then true and EASCheck
                    // returns 1. With InvertEAS false, Value 1 clears the tag, CheckTag is then
                    // false and EASCheck again returns 1. Either way, a value written here reads
                    // back unchanged. Any Value other than 1 takes the opposite action.
                    if (global::WebService.Properties.Settings.Default.InvertEAS)
                    {
                        if (EAS_Param.Value == 1)
                            boOut = WebAdaptorService.RFIDReader.SignTag(EAS_Param.Label);
                        else
                            boOut = WebAdaptorService.RFIDReader.ClearSign(EAS_Param.Label);
                    }
                    else
                    {
                        if (EAS_Param.Value == 1)
                            boOut = WebAdaptorService.RFIDReader.ClearSign(EAS_Param.Label);
                        else
                            boOut = WebAdaptorService.RFIDReader.SignTag(EAS_Param.Label);
                    }
                    if (boOut)
                        Result.Label_EAS_SetResult = 1;

                }
                else
                {
                    Result.Label_EAS_SetResult = 0;
                }    
            }
            catch (Exception e)
            {
                Result.Label_EAS_SetResult = 0;
            }

            return Result;
        }

        public Label_Danish_Book_Init DanishBookInit()
        {
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
            if (WebOperationContext.Current.IncomingRequest.Method == "POST")
            {
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Methods", "POST, OPTIONS, GET");
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Headers", "Content-Type, Accept, Authorization, x-requested-with");
            }
            string Param = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
            XmlDocument doc = new XmlDocument();

            doc.LoadXml(Param);
            Label_Danish_Book_Init Result = new Label_Danish_Book_Init();
            // Starts at 2 and is lowered to 0 only when the reader is closed, so an open reader
            // always yields 2; as in EASSet, malformed XML throws from LoadXml before this point.
            Result.Label_Danish_Book_InitResult = 2;
           
            Label_Danish_Book_Init_ASK Danish_Param = new Label_Danish_Book_Init_ASK();

            try
            {
                Danish_Param = ParseTagDanishBook_ASK(Param);
                Danish_Param.Label = LongTagEPC(Danish_Param.Label);
            }
            catch (Exception e) { }



            // Only the connection flag decides the result; the parsed Danish_Param does not affect
            // it.
            if (!WebAdaptorService.RFIDReader.BReaderIsConnected)
            {
                Result.Label_Danish_Book_InitResult = 0;
            }


            return Result;
        }

        public Label_Danish_UserCard_Init DanishUserCardInit()
        {
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
            if (WebOperationContext.Current.IncomingRequest.Method == "POST")
            {
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Methods", "POST, OPTIONS, GET");
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Headers", "Content-Type, Accept, Authorization, x-requested-with");
            }
            string Param = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
            XmlDocument doc = new XmlDocument();

            doc.LoadXml(Param);
            Label_Danish_UserCard_Init Result = new Label_Danish_UserCard_Init();
            // Same status scheme as DanishBookInit: 2 while the reader is open, 0 when it is
            // closed.
            Result.Label_Danish_UserCard_InitResult = 2;
            Label_Danish_UserCard_Init_ASK DanishCard_Param = new Label_Danish_UserCard_Init_ASK();

            try
            {
                DanishCard_Param = ParseTagDanishCard_ASK(Param);
                DanishCard_Param.Label = LongTagEPC(DanishCard_Param.Label);
            }
            catch (Exception e) { }

            if (!WebAdaptorService.RFIDReader.BReaderIsConnected)
            {
                Result.Label_Danish_UserCard_InitResult = 0;
            }

            return Result;
        }


        public Label_Danish_DataRead Danish_DataRead()
        {
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
            if (WebOperationContext.Current.IncomingRequest.Method == "POST")
            {
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Methods", "POST, OPTIONS, GET");
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Headers", "Content-Type, Accept, Authorization, x-requested-with");
            }
            string Param = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
            XmlDocument doc = new XmlDocument();

            doc.LoadXml(Param);

            Label_Danish_DataRead Result = new Label_Danish_DataRead();
            // The text fields are set to "" so the response carries empty strings alongside status
            // 2; only a closed reader changes the status, to 0.
            Result.Label_Danish_DataReadResult.OperationStatus = 2;
            Result.Label_Danish_DataReadResult.ISIL = "";
            Result.Label_Danish_DataReadResult.PrimaryItemId = "";
            Result.Label_Danish_DataReadResult.TypeUsage = "";


            Label_Danish_DataRead_ASK Danish_Param = new Label_Danish_DataRead_ASK();

            try
            {
                Danish_Param = ParseTagDanishRead_ASK(Param);
                Danish_Param.Label = LongTagEPC(Danish_Param.Label);
            }
            catch (Exception e) { }

            if (!WebAdaptorService.RFIDReader.BReaderIsConnected)
            {
                Result.Label_Danish_DataReadResult.OperationStatus= 0;
            }

            return Result;
        }

        public Label_Danish_DataWrite DanishDataWrite()
        {
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
            if (WebOperationContext.Current.IncomingRequest.Method == "POST")
            {
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Methods", "POST, OPTIONS, GET");
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Headers", "Content-Type, Accept, Authorization, x-requested-with");
            }
            string Param = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
            XmlDocument doc = new XmlDocument();

            doc.LoadXml(Param);

            Label_Danish_DataWrite Result = new Label_Danish_DataWrite();

            // Same 2/0 status scheme as DanishBookInit; unlike the other handlers, the label is
            // not mapped through LongTagEPC.
            Result.Label_Danish_DataWriteResult = 2;

            Label_Danish_DataWrite_ASK Danish_Param = new Label_Danish_DataWrite_ASK();

            try
            {
                Danish_Param = ParseTagDanishWrite_ASK(Param);
            }
            catch (Exception e) { }

            if (!WebAdaptorService.RFIDReader.BReaderIsConnected)
            {
                Result.Label_Danish_DataWriteResult = 0;
            }

            return Result;
        }

        public string About()
        {

            // Reads the assembly name and version through reflection at call time and appends them
            // to a fixed prefix.
            return "ООО «BravoZa»,  ПО: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ", Версия: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

        }

        /// <summary>
        /// Full EPC strings, before ConstEPC trimming, from the most recent ParseTags call; null
        /// until the first parse, then replaced on every read.
        /// </summary>
        private List<string> LabelList;
        /// <summary>
        /// Maps a client ID back to a full EPC: the ID is converted to hex by TranslateRadix,
        /// left-padded with zeros to 24 − ConstEPC characters, and compared with each cached tag
        /// minus its first ConstEPC characters. Example with ConstEPC 4 and Radix 16: "1A" becomes
        /// 17 zeros followed by "1A" (20 characters), matching a 24-character tag whose last 20
        /// characters are exactly that. When nothing matches, the input comes back unchanged.
        /// </summary>
        private string LongTagEPC(string shortEPC)
        {
            // A fresh read fills the cache only when it has never been filled; the returned list
            // is discarded because only the LabelList side effect is needed.
            if (LabelList == null)
                ParseTags(WebAdaptorService.RFIDReader.ReadTags());
            foreach (string tag in LabelList)
            {
                // An exception for one tag, such as a tag shorter than ConstEPC or a null ID
                // reaching AddZero, is swallowed so that tag is simply skipped.
                try
                {
                    if (tag.Substring(global::WebService.Properties.Settings.Default.ConstEPC, tag.Length - global::WebService.Properties.Settings.Default.ConstEPC) == AddZero(TranslateRadix(shortEPC), (24 - global::WebService.Properties.Settings.Default.ConstEPC)))
                        return tag;
                }
                catch (Exception Ex)
                {
                }

            }
            return shortEPC;
        }

        /// <summary>
        /// Inverse of the hex-to-decimal step in ParseTags. With Radix 16 the input is returned as
        /// is. With Radix 10 it is parsed as decimal and returned as hex. Unparsable input or any
        /// other Radix returns the input unchanged.
        /// </summary>
        private string TranslateRadix(string decString)
        {

            if (global::WebService.Properties.Settings.Default.Radix == 16)
                return decString;

            if (global::WebService.Properties.Settings.Default.Radix == 10)
            {
                try
                {
                    BigInt.BigInteger bint = new BigInt.BigInteger(decString, 10);
                    return bint.ToHexString();


                }
                catch
                {
                    return decString;
                }
            }

            return decString;

        }

        /// <summary>
        /// Left-pads with zeros to maxNum characters; strings already that long or longer are
        /// returned unchanged. Example: ("1A", 5) runs the loop for i = 2, 3, 4 and gives "0001A".
        /// </summary>
        public string AddZero(string str, int maxNum)
        {
            string StrAdd = string.Empty;

            for (int i = str.Length; i < maxNum; i++)
            {
                StrAdd = "0" + StrAdd;
            }
            str = StrAdd + str;
            return str;
        }
        /// <summary>
        /// Splits the reader output on ';' and cuts each entry at its last ':'. Example with
        /// ConstEPC 4 and Radix 16: "E2001234ABCD:1;" yields tag "E2001234ABCD" and display ID
        /// Substring(4, 8) = "1234ABCD". The empty piece after the final ';' is skipped.
        /// </summary>
        private List<string> ParseTags(string szData)
        {
            // Replaced on every call, so after any read the cache holds only tags from that read.
            LabelList = new List<string>();

            List<string> Tags = new List<string>();
            string[] arr = szData.Split(';');

            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i].Length != 0)
                {
                    // An entry with no ':' makes LastIndexOf return -1 and Substring throw,
                    // aborting the whole parse; callers catch this.
                    string tag = arr[i].Substring(0, arr[i].LastIndexOf(':'));

                    string result = tag;

                    // A tag shorter than ConstEPC makes Substring throw, and the untrimmed tag is
                    // kept as the display ID.
                    try
                    {
                        result = tag.Substring(global::WebService.Properties.Settings.Default.ConstEPC, tag.Length - global::WebService.Properties.Settings.Default.ConstEPC);
                    }
                    catch(Exception ex)
                    {

                    }

                    // With Radix 10 the trimmed hex is shown as a decimal number, which
                    // TranslateRadix turns back into hex in LongTagEPC.
                    if (global::WebService.Properties.Settings.Default.Radix == 10)
                    {
                        BigInt.BigInteger bint = new BigInt.BigInteger(result, 16);
                        result = bint.ToString();
                    }

                    Tags.Add(result);
                    LabelList.Add(tag);
                }
            }
            return Tags;
        }
        /// <summary>
        /// Single quotes become double quotes, and every "root" becomes the type name so the XML
        /// element matches what XmlSerializer expects for Label_EAS_ASK. The replacement is plain
        /// text, so "root" inside values is renamed too. A mismatch makes Deserialize throw, which
        /// callers swallow.
        /// </summary>
        private Label_EAS_ASK ParseTagEAS_ASK(string szData)
        {
            string Param = szData.Replace("'", "\"");
            Param = Param.Replace("root", "Label_EAS_ASK");
            XmlSerializer ser = new XmlSerializer(typeof(Label_EAS_ASK));
            Label_EAS_ASK Result;
            using (TextReader txtrdr = new StringReader(Param))
            {
                Result = (Label_EAS_ASK)ser.Deserialize(txtrdr);


            }
            return Result;
        }

        private Label_Lock_ASK ParseTagLock_ASK(string szData)
        {
            string Param = szData.Replace("'", "\"");
            Param = Param.Replace("root", "Label_Lock_ASK");
            XmlSerializer ser = new XmlSerializer(typeof(Label_Lock_ASK));
            Label_Lock_ASK Result;
            using (TextReader txtrdr = new StringReader(Param))
            {
                Result = (Label_Lock_ASK)ser.Deserialize(txtrdr);


            }
            return Result;

        }
        /// <summary>
        /// "value" is renamed to "Value" because XmlSerializer element names are case-sensitive;
        /// like the "root" rename, this also hits any occurrence inside values.
        /// </summary>
        private Label_EAS_Set_ASK ParseTagEASSet_ASK(string szData)
        {
            if (szData.Contains("value"))
            {
                szData = szData.Replace("value", "Value");
            }
            string Param = szData.Replace("'", "\"");
            Param = Param.Replace("root", "Label_EAS_Set_ASK");
            XmlSerializer ser = new XmlSerializer(typeof(Label_EAS_Set_ASK));
            Label_EAS_Set_ASK Result;
            using (TextReader txtrdr = new StringReader(Param))
            {
                Result = (Label_EAS_Set_ASK)ser.Deserialize(txtrdr);
            }
            return Result;

        }

        /// <summary>
        /// Same rewrite-and-deserialize pattern as ParseTagEAS_ASK, renaming "root" to the
        /// book-init request type.
        /// </summary>
        private Label_Danish_Book_Init_ASK ParseTagDanishBook_ASK(string szData)
        {
            string Param = szData.Replace("'", "\"");
            Param = Param.Replace("root", "Label_Danish_Book_Init_ASK");
            XmlSerializer ser = new XmlSerializer(typeof(Label_Danish_Book_Init_ASK));
            Label_Danish_Book_Init_ASK Result;
            using (TextReader txtrdr = new StringReader(Param))
            {
                Result = (Label_Danish_Book_Init_ASK)ser.Deserialize(txtrdr);


            }
            return Result;

        }

        private Label_Danish_UserCard_Init_ASK ParseTagDanishCard_ASK(string szData)
        {
            string Param = szData.Replace("'", "\"");
            Param = Param.Replace("root", "Label_Danish_UserCard_Init_ASK");
            XmlSerializer ser = new XmlSerializer(typeof(Label_Danish_UserCard_Init_ASK));
            Label_Danish_UserCard_Init_ASK Result;
            using (TextReader txtrdr = new StringReader(Param))
            {
                Result = (Label_Danish_UserCard_Init_ASK)ser.Deserialize(txtrdr);


            }
            return Result;

        }


        private Label_Danish_DataRead_ASK ParseTagDanishRead_ASK(string szData)
        {
            string Param = szData.Replace("'", "\"");
            Param = Param.Replace("root", "Label_Danish_DataRead_ASK");
            XmlSerializer ser = new XmlSerializer(typeof(Label_Danish_DataRead_ASK));
            Label_Danish_DataRead_ASK Result;
            using (TextReader txtrdr = new StringReader(Param))
            {
                Result = (Label_Danish_DataRead_ASK)ser.Deserialize(txtrdr);


            }
            return Result;

        }

        /// <summary>
        /// Same pattern again for the data-write request; its result is not passed through
        /// LongTagEPC by DanishDataWrite.
        /// </summary>
        private Label_Danish_DataWrite_ASK ParseTagDanishWrite_ASK(string szData)
        {
            string Param = szData.Replace("'", "\"");
            Param = Param.Replace("root", "Label_Danish_DataWrite_ASK");
            XmlSerializer ser = new XmlSerializer(typeof(Label_Danish_DataWrite_ASK));
            Label_Danish_DataWrite_ASK Result;
            using (TextReader txtrdr = new StringReader(Param))
            {
                Result = (Label_Danish_DataWrite_ASK)ser.Deserialize(txtrdr);


            }
            return Result;

        }

    }

}
