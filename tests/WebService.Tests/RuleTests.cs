/*
 * Checks the rules that settings and reader state impose on the service's answers. Each test
 * changes shared state (the in-memory Properties.Settings.Default, the SKYERDAX_TAGS variable or
 * WebAdaptorService.RFIDReader) and puts it back in finally, because the service and reader are
 * shared with every other test in the collection.
 */
using System;
using System.Linq;
using System.Reflection;
using Xunit;
using static WebService.Tests.ServiceFixture;

namespace WebService.Tests
{
    [Collection("Service")]
    public class RuleTests
    {
        private static Properties.Settings Settings
        {
            get { return Properties.Settings.Default; }
        }

        [Fact]
        public void InvertEasReversesCheckAndSet()
        {
            Settings.InvertEAS = true;
            try
            {
                // Under InvertEAS a value still round-trips from Set to Check, while the
                // reader-level CheckTag result pins what each Set wrote.
                Assert.Equal(1, Set(Tag1, 1));
                Assert.True(WebAdaptorService.RFIDReader.CheckTag(Tag1));
                Assert.Equal(1, Check(Tag1));
                Assert.Equal(1, Set(Tag1, 0));
                Assert.False(WebAdaptorService.RFIDReader.CheckTag(Tag1));
                Assert.Equal(0, Check(Tag1));
            }
            finally
            {
                Settings.InvertEAS = false;
            }
        }

        [Fact]
        public void Radix10ShortLabelsReachFullEpc()
        {
            Settings.Radix = 10;
            Settings.ConstEPC = 16;
            try
            {
                // a set before any read still reaches the full EPC
                var services = typeof(WebAdaptorService).GetField("RESTServices", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                // Clearing the private LabelList of the service's static RestServices instance
                // makes this Set the first request with no list of read labels.
                typeof(RestServices).GetField("LabelList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(services, null);
                Assert.Equal(1, Set("2561", 1));
                // The expected labels are each EPC's hex digits after the first 16, read as a
                // number and written in base 10: 00000A01 gives 2561 for Tag2, and 18905449 gives
                // 412111945 for Tag1.
                Assert.Equal(new[] { "412111945", "2561" },
                    Post<ReaderData_Get_Result>("ReaderData_Get").ReaderData_GetResult.Labels.Select(l => l.Value));
                WebAdaptorService.RFIDReader.ClearSign(Tag2);
                Assert.Equal(1, Set("2561", 0));
                Assert.True(WebAdaptorService.RFIDReader.CheckTag(Tag2));
                Assert.Equal(0, Check("2561"));
                Assert.False(Post<ReaderData_EAS_Get>("ReaderData_EAS_Get").ReaderData_EAS_GetResult.Labels.Single(l => l.Value == "2561").EAS);
            }
            finally
            {
                // Hex with no constant prefix is what the other tests expect.
                Settings.Radix = 16;
                Settings.ConstEPC = 0;
            }
        }

        [Fact]
        public void WithoutReaderOperationsAnswerClosed()
        {
            var reader = WebAdaptorService.RFIDReader;
            // SkyeRDAx.OpenReader reads this variable, so it is changed before the new RFIDReader
            // is built, and the reader finds no tag file.
            Environment.SetEnvironmentVariable("SKYERDAX_TAGS", TagsFile + ".missing");
            try
            {
                WebAdaptorService.RFIDReader = new RFIDReader();
                Assert.False(Post<ReaderData_Get_Result>("ReaderData_Get").ReaderData_GetResult.IsReaderOpen);
                // With the reader closed, Check gives -1, Set gives 0 and every Danish status is
                // 0.
                Assert.Equal(-1, Check(Tag1));
                Assert.Equal(0, Set(Tag1, 1));
                Assert.Equal(new object[] { false, 0, 0, 0, 0 }, Danish());
            }
            finally
            {
                Environment.SetEnvironmentVariable("SKYERDAX_TAGS", TagsFile);
                WebAdaptorService.RFIDReader = reader;
            }
        }

        [Fact]
        public void LabelEasSetWithoutLabelGivesZero()
        {
            Assert.Equal(0, Post<Label_EAS_Set>("Label_EAS_Set", "{\"Value\":1}").Label_EAS_SetResult);
        }
    }
}
