/*
 * Loads key=value settings from a per-site isolated storage file into a dictionary once, from the
 * static constructor. If the file does not exist, it is first written with show_fps=no. IsShowFps
 * reads only the dictionary, so changes to the file after first use are not seen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;

namespace Common
{
    public static class RegistryHelper
    {
        private const string filePath = "webviewer_config.ini";
        private static IDictionary<string, string> registry;

        static RegistryHelper()
        {
            registry = new Dictionary<string, string>();
            Init();
        }

        private static void Init()
        {
            using (IsolatedStorageFile file = IsolatedStorageFile.GetUserStoreForSite())
            {
                try
                {
                    if (!file.FileExists(filePath))
                    {
                        // CreateFile returns an open stream, which is closed before the file is
                        // reopened for writing.
                        file.CreateFile(filePath).Close();

                        using (StreamWriter sw = new StreamWriter(file.OpenFile(filePath, FileMode.Open, FileAccess.Write)))
                        {
                            sw.WriteLine("show_fps=no");
                        }
                    }

                    using (StreamReader sr = new StreamReader(file.OpenFile(filePath, FileMode.Open, FileAccess.Read)))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            if (line == null)
                                break;

                            // Only the text between the first and second '=' becomes the value, so
                            // "a=b=c" stores "b". Lines with no '=' are skipped, and a repeated
                            // key keeps its last value.
                            string[] split = line.Split('=');
                            if (split.Length < 2)
                                continue;

                            registry[split[0]] = split[1];
                        }
                    }
                }
                catch (IsolatedStorageException e)
                {
                    // Storage errors are only logged, which leaves the dictionary empty or partly
                    // filled, so IsShowFps then returns false.
                    DebugHelper.WriteLine("Exception : {0} - {1}", e.GetBaseException().StackTrace, e);
                }
            }
        }

        public static bool IsShowFps()
        {
            if (registry.ContainsKey("show_fps"))
            {
                if (String.Compare(registry["show_fps"], "yes", StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }
            return false;
        }
    }
}
