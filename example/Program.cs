using System.Diagnostics;
using Common;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            // The caller decides where the debug output goes; here it is the console.
            Trace.Listeners.Add(new ConsoleTraceListener());
            DebugHelper.WriteLine(VersionHelper.GetVersion());
            DebugHelper.WriteLine("Braces without arguments stay as they are: {0}");
            DebugHelper.WriteLine("show fps: {0}", RegistryHelper.IsShowFps());
        }
    }
}
