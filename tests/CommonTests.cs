/*
 * Checks three helpers from Common through their visible effects: DebugHelper's lines as captured
 * by a trace listener, VersionHelper's string for this assembly's version, and RegistryHelper's
 * reading of the site store file. The store test redirects the local application data folder
 * through XDG_DATA_HOME, which .NET on Unix uses for that folder, and restores the variable
 * afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Loader;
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
                // Removed in finally so that a failed call leaves no listener writing into this
                // test's StringWriter during later tests.
                Trace.Listeners.Remove(listener);
            }

            // Each line must begin with a bracketed date and time, then [WS] and a colon.
            var stamp = @"^\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\]\[WS\] : ";
            Assert.Collection(output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries),
                line => Assert.Matches(stamp + @"1 \+ 2$", line),
                line => Assert.Matches(stamp + @"kept \{0}$", line),
                line => Assert.Matches(stamp + "42$", line));
        }

        /// <summary>
        /// Build number 5000, counted as days from the start of 2000, gives the yymmdd part 130909.
        /// </summary>
        [Fact]
        public void GetVersionCountsTheCallersBuildNumberInDaysFrom2000()
        {
            // This assembly's version is 1.0.5000.0 (Common.Tests.csproj).
            Assert.Equal("v1.00_130909", VersionHelper.GetVersion());
        }

        [Fact]
        public void IsShowFpsReadsTheSiteStoreFile()
        {
            var saved = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            var temp = Directory.CreateTempSubdirectory().FullName;
            try
            {
                // First run: the file is created holding show_fps=no.
                var ini = UseStore(temp, "first");
                Assert.False(IsShowFpsInNewLoad());
                Assert.Equal("show_fps=no", File.ReadAllText(ini).Trim());

                ini = UseStore(temp, "yes");
                Directory.CreateDirectory(Path.GetDirectoryName(ini));
                // The test expects true despite a line without an equals sign and an earlier
                // show_fps=no, with the value YeS=x in mixed case.
                File.WriteAllText(ini, "no equals sign\nshow_fps=no\nshow_fps=YeS=x\n");
                Assert.True(IsShowFpsInNewLoad());

                // A folder in the file's place can't be opened; RegistryHelper catches the store's exception.
                Directory.CreateDirectory(UseStore(temp, "folder"));
                Assert.False(IsShowFpsInNewLoad());
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", saved);
                Directory.Delete(temp, true);
            }
        }

        // Points the local application data folder at temp/name and returns where the store's file lies.
        private static string UseStore(string temp, string name)
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(temp, name));
            return Path.Combine(temp, name, "IsolatedStorage", "site", "webviewer_config.ini");
        }

        // RegistryHelper reads its file once per load of Common.dll, so each case loads it anew.
        private static bool IsShowFpsInNewLoad()
        {
            // A collectible context with no name loads a fresh copy whose static state is separate
            // from the default context's. Reflection is needed because its types differ from the
            // ones this test references.
            var common = new AssemblyLoadContext(null, true).LoadFromAssemblyPath(typeof(RegistryHelper).Assembly.Location);
            return (bool)common.GetType("Common.RegistryHelper").GetMethod("IsShowFps").Invoke(null, null);
        }
    }
}
