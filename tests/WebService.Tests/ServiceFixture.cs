/*
 * Starts one WebAdaptorService for the whole test run and gives the tests static helpers that call
 * it over HTTP. The constructor writes a tag file with two EPCs, points SKYERDAX_TAGS at it,
 * builds the service and polls its root URL until it answers. Post sends a JSON body to an
 * operation and reads the reply with DataContractJsonSerializer into the result class named after
 * that operation; Check, Set and Danish are built on it. ServiceCollection makes xUnit share this
 * instance across the "Service" collection.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using Xunit;

namespace WebService.Tests
{
    /// <summary>
    /// One WebAdaptorService for the whole run, as the program starts it, over a tag file with two EPCs.
    /// </summary>
    public class ServiceFixture
    {
        /// <summary>
        /// These are listed in this order in the file, and ReaderData_Get returns them in that
        /// order.
        /// </summary>
        public const string Tag1 = "E20000172211010118905449";
        public const string Tag2 = "300833B2DDD9014000000A01";
        public static readonly string TagsFile = Path.Combine(Path.GetTempPath(), "webservice-tests-tags.txt");
        public readonly WebAdaptorService Service;

        public ServiceFixture()
        {
            // The file and variable must be in place before the service is built, since
            // SkyeRDAx.OpenReader checks both when it opens.
            File.WriteAllLines(TagsFile, new[] { Tag1, Tag2 });
            Environment.SetEnvironmentVariable("SKYERDAX_TAGS", TagsFile);
            Service = new WebAdaptorService();
            // Up to 100 tries 100 ms apart. If none succeeds, the constructor still returns and
            // the tests fail at their first request.
            for (int i = 0; i < 100; i++)
            {
                try { Get(); return; }
                catch (WebException) { Thread.Sleep(100); }
            }
        }

        static string Url(string path)
        {
            // Operation names are appended straight to the Connection setting; an empty path gives
            // the root.
            return Properties.Settings.Default.Connection + path;
        }

        public static string Get()
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
                return client.DownloadString(Url(""));
        }

        public static WebHeaderCollection Options()
        {
            using (var client = new WebClient())
            {
                // UploadString with method OPTIONS sends an empty body, and ResponseHeaders then
                // holds the headers of the reply.
                client.UploadString(Url("ReaderData_Get"), "OPTIONS", "");
                return client.ResponseHeaders;
            }
        }

        public static T Post<T>(string operation, string json = "{}")
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                byte[] answer = client.UploadData(Url(operation), "POST", Encoding.UTF8.GetBytes(json));
                // The JSON field names must match the result class's field names, such as
                // ReaderData_GetResult.
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(new MemoryStream(answer));
            }
        }

        public static int Check(string label)
        {
            return Post<Label_EAS_Check>("Label_EAS_Check", "{\"Label\":\"" + label + "\"}").Label_EAS_CheckResult;
        }

        public static int Set(string label, int value)
        {
            return Post<Label_EAS_Set>("Label_EAS_Set", "{\"Label\":\"" + label + "\",\"Value\":" + value + "}").Label_EAS_SetResult;
        }

        /// <summary>
        /// IsReaderOpen of ReaderData_EAS_Danish_Get and the status of the four other Danish operations.
        /// </summary>
        public static object[] Danish()
        {
            // The same Tag1 body serves three operations; DataWrite adds TypeUsage, PrimaryItemId
            // and ISIL.
            string label = "{\"Label\":\"" + Tag1 + "\"}";
            return new object[]
            {
                Post<ReaderData_EAS_DanishGet>("ReaderData_EAS_Danish_Get").ReaderData_EAS_Danish_GetResult.IsReaderOpen,
                Post<Label_Danish_Book_Init>("Label_Danish_Book_Init", label).Label_Danish_Book_InitResult,
                Post<Label_Danish_UserCard_Init>("Label_Danish_UserCard_Init", label).Label_Danish_UserCard_InitResult,
                Post<Label_Danish_DataRead>("Label_Danish_DataRead", label).Label_Danish_DataReadResult.OperationStatus,
                Post<Label_Danish_DataWrite>("Label_Danish_DataWrite", "{\"Label\":\"" + Tag1 + "\",\"TypeUsage\":\"1\",\"PrimaryItemId\":\"7\",\"ISIL\":\"DK-1\"}").Label_Danish_DataWriteResult
            };
        }
    }

    /// <summary>
    /// Tests change settings, the environment and the shared reader, so the collection runs one
    /// test at a time.
    /// </summary>
    [CollectionDefinition("Service", DisableParallelization = true)]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }
}
