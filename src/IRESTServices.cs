/*
 * Exposes the RFID reader as a WCF REST service whose operations return JSON. Reading tags, EAS
 * state and Danish-format data, and locking, setting EAS and initialising or writing Danish data,
 * each get a fixed POST template. Two wildcard templates catch the rest: any OPTIONS request goes
 * to Options, and any GET goes to About. No operation declares parameters, so the contract binds
 * no request body or URI segment to an argument, even where RequestFormat is set to Json. Each
 * result type wraps its value in a property named after the operation plus Result, so that name is
 * the JSON key clients read.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;

namespace WebService
{
    /// <summary>
    /// Name sets the contract name seen in service metadata to RestServices rather than the
    /// interface name, so renaming the interface does not change what clients see.
    /// </summary>
    [ServiceContract(Name = "RestServices")]
    public interface IRESTServices
    {
        /// <summary>
        /// The wildcard template makes this the handler for an OPTIONS request to any path. POST
        /// requests still reach their own exact templates because dispatch also matches on method.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "OPTIONS", UriTemplate = "*",
            ResponseFormat = WebMessageFormat.Json)]
        string Options();

        //
        // ReaderData_Get_Result
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, UriTemplate = "/ReaderData_Get")]
        ReaderData_Get_Result GetData();

        //
        // ReaderData_EAS_Get
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, UriTemplate = "/ReaderData_EAS_Get")]
        [OperationContract]
        ReaderData_EAS_Get GetDataEAS();

        //
        // ReaderData_EAS_DanishGet
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, UriTemplate = "/ReaderData_EAS_Danish_Get")]
        ReaderData_EAS_DanishGet GetDataDanishEAS();

        //
        // Label_Lock - Result
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, UriTemplate = "/Label_Lock")]
        Label_Lock LockTag();

        //
        // Add Label_EAS_Set - Result
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/Label_EAS_Set")]
        [OperationContract]
        Label_EAS_Set EASSet();

        //
        // Add Label_EAS_Check - Result
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, UriTemplate = "/Label_EAS_Check")]
        [OperationContract]
        Label_EAS_Check EASCheck();

        //
        // Add Label_Danish_Book_Init - Result
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/Label_Danish_Book_Init")]
        Label_Danish_Book_Init DanishBookInit();

        //
        // Add Label_Danish_UserCard_Init - Result
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/Label_Danish_UserCard_Init")]
        Label_Danish_UserCard_Init DanishUserCardInit();

        //
        // Add Label_Danish_DataRead - Result
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/Label_Danish_DataRead")]
        [OperationContract]
        Label_Danish_DataRead Danish_DataRead();        
        
        //
        // Add Label_Danish_DataWrite - Result
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/Label_Danish_DataWrite")]
        Label_Danish_DataWrite DanishDataWrite();

        //
        // Информация о сервере (опционально, для тестов)
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, UriTemplate = "*")]
        [OperationContract]
        string About();
    }
}
