/*
 * Exercises the running service end to end. Every test shares the one WebAdaptorService that
 * ServiceFixture starts and calls it over HTTP through the fixture's helpers, and some tests first
 * change tag state directly on WebAdaptorService.RFIDReader. The EAS register of each tag lives in
 * the shared reader and survives between tests, so each test that checks EAS first writes the
 * state it expects. One test starts a second copy of the service as its own process. The stop test
 * closes the shared reader and installs a new one afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using static WebService.Tests.ServiceFixture;

namespace WebService.Tests
{
    [Collection("Service")]
    public class JobTests
    {
        private readonly ServiceFixture fixture;

        public JobTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public async Task StartLogsConnectionThatCannotOpen()
        {
            string lockFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lock");
            // A second copy of the service runs in the foreground under mono-service with its own
            // lock file. Logger prefixes error messages with "Error: ", the text of
            // EventLogEntryType.Error followed by a colon and space.
            var start = new ProcessStartInfo("mono-service", "--no-daemon -l:" + lockFile + " " + typeof(WebAdaptorService).Assembly.Location)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var service = Process.Start(start))
            {
                // Returns the first line starting with "Error: ", or null if the output ends
                // without one, which is what the NotNull assertion below rejects.
                var error = Task.Run(() =>
                {
                    string line;
                    while ((line = service.StandardOutput.ReadLine()) != null && !line.StartsWith("Error: "))
                    {
                    }
                    return line;
                });
                // WhenAny returns whichever task finishes first, so logged is false when 30
                // seconds pass with no error line.
                bool logged = await Task.WhenAny(error, Task.Delay(30000)) == error;
                // Killing the process before asserting closes its output, which ends the reading
                // loop so the await below returns instead of hanging.
                service.Kill();
                File.Delete(lockFile);
                Assert.True(logged);
                Assert.NotNull(await error);
            }
        }

        [Fact]
        public void AboutAnswersProgramAndVersion()
        {
            // The root answers a JSON string, hence the closing quote in the expected suffix.
            Assert.EndsWith("ПО: WebService, Версия: 1.0.0.0\"", Get());
        }

        [Fact]
        public void OptionsAnswersCorsHeaders()
        {
            var headers = Options();
            Assert.Equal("*", headers["Access-Control-Allow-Origin"]);
            Assert.Equal("POST, OPTIONS, GET", headers["Access-Control-Allow-Methods"]);
            Assert.Contains("Content-Type", headers["Access-Control-Allow-Headers"]);
        }

        [Fact]
        public void ReaderDataGetListsTagsInField()
        {
            var result = Post<ReaderData_Get_Result>("ReaderData_Get").ReaderData_GetResult;
            Assert.True(result.IsReaderOpen);
            Assert.Equal(new[] { Tag1, Tag2 }, result.Labels.Select(l => l.Value));
        }

        [Fact]
        public void ReaderDataEasGetShowsEasOfEachTag()
        {
            WebAdaptorService.RFIDReader.SignTag(Tag1);
            WebAdaptorService.RFIDReader.ClearSign(Tag2);
            var result = Post<ReaderData_EAS_Get>("ReaderData_EAS_Get").ReaderData_EAS_GetResult;
            Assert.True(result.IsReaderOpen);
            // EAS comes back opposite to the reader's sign: the signed Tag1 reports False and the
            // cleared Tag2 reports True.
            Assert.Equal(new[] { Tag1 + ":False", Tag2 + ":True" }, result.Labels.Select(l => l.Value + ":" + l.EAS));
        }

        [Fact]
        public void LabelEasCheckAnswersTagState()
        {
            WebAdaptorService.RFIDReader.SignTag(Tag1);
            // Check answers 0 for a signed tag and 1 for a cleared one, matching the EAS flag of
            // ReaderData_EAS_Get.
            Assert.Equal(0, Check(Tag1));
            WebAdaptorService.RFIDReader.ClearSign(Tag1);
            Assert.Equal(1, Check(Tag1));
        }

        [Fact]
        public void LabelEasSetWritesTheTag()
        {
            Assert.Equal(1, Set(Tag2, 0));
            Assert.Equal(0, Check(Tag2));
            Assert.Equal(1, Set(Tag2, 1));
            Assert.Equal(1, Check(Tag2));
            // A Set of 1 must also show as EAS true in the tag list.
            Assert.True(Post<ReaderData_EAS_Get>("ReaderData_EAS_Get").ReaderData_EAS_GetResult.Labels.Single(l => l.Value == Tag2).EAS);
        }

        [Fact]
        public void LabelLockAnswersFalse()
        {
            Assert.False(Post<Label_Lock>("Label_Lock", "{\"Label\":\"" + Tag1 + "\"}").Label_LockResult);
        }

        [Fact]
        public void DanishOperationsAnswerStatusWithReader()
        {
            // With the reader open, IsReaderOpen is true and the four other Danish operations
            // answer status 2.
            Assert.Equal(new object[] { true, 2, 2, 2, 2 }, Danish());
        }

        [Fact]
        public void StopClosesReaderAndLogs()
        {
            var log = new StringWriter();
            var console = Console.Out;
            // Logger writes to standard output, so it is captured here and restored in finally.
            Console.SetOut(log);
            try
            {
                fixture.Service.Stop();
                Assert.Contains("Служба остановлена", log.ToString());
                // The HTTP host still answers after Stop, but the closed reader lists no tags.
                Assert.Empty(Post<ReaderData_Get_Result>("ReaderData_Get").ReaderData_GetResult.Labels);
            }
            finally
            {
                Console.SetOut(console);
                // Later tests in the collection get a new reader instead of the closed one.
                WebAdaptorService.RFIDReader = new RFIDReader();
            }
        }
    }
}
