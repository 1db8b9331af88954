/*
 * Writes timestamped, tagged diagnostic lines through Debug.WriteLine, which is compiled out of
 * builds without the DEBUG symbol.
 */
using System;
using System.Diagnostics;

namespace Common
{
    public static class DebugHelper
    {
        public static void WriteLine(object msg)
        {
            Debug.WriteLine("[{0}][WS] : {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), msg);
        }

        public static void WriteLine(string msg, params object[] obj)
        {
            var logMsg = string.Format("[{0}][WS] : ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // With no arguments the text is not used as a format string, so braces in it print as
            // written.
            if (obj.Length > 0)
                Debug.WriteLine(logMsg + msg, obj);
            else
                Debug.WriteLine(logMsg + msg);
        }
    }
}
