using System.Diagnostics;
using System.IO;
using Xunit;

namespace Common.Tests
{
    public class CommonTests
    {
        [Fact]
        public void WriteLineStampsEachLineAndFormatsOnlyWithArguments()
        {
            var output = new StringWriter();
            var listener = new TextWriterTraceListener(output);
            Trace.Listeners.Add(listener);
            try
            {
                DebugHelper.WriteLine("{0} + {1}", 1, 2);
                DebugHelper.WriteLine("kept {0}");
                DebugHelper.WriteLine(42);
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }

            var stamp = @"^\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\]\[WS\] : ";
            Assert.Collection(output.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries),
                line => Assert.Matches(stamp + @"1 \+ 2$", line),
                line => Assert.Matches(stamp + @"kept \{0}$", line),
                line => Assert.Matches(stamp + "42$", line));
        }

        [Fact]
        public void GetVersionCountsTheCallersBuildNumberInDaysFrom2000()
        {
            // This assembly's version is 1.0.5000.0 (Common.Tests.csproj).
            Assert.Equal("v1.00_130909", VersionHelper.GetVersion());
        }
    }
}
