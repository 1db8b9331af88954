/*
 * Builds a version label from the calling assembly's build number, read as a count of days after
 * 2000-01-01.
 */
using System;
using System.Reflection;

namespace Common
{
    public static class VersionHelper
    {
        public static string GetVersion( )
        {
            string fullname = Assembly.GetCallingAssembly( ).FullName;
            // The second comma-separated part of FullName is "Version=a.b.c.d". The text after '='
            // is kept, and its third field is used, so build 31 yields v1.00_000201.
            string version = fullname.Split( new char[] { ',' } )[1].Trim( ).Split( new char[] { '=' } )[1];
            int day = Convert.ToInt32( version.Split( new char[] { '.' } )[2] );
            DateTime init = new DateTime( 2000, 1, 1 );
            DateTime current = init.AddDays( day );

            return string.Format( "v1.00_{0:D02}{1:D02}{2:D02}", current.Year % 100, current.Month, current.Day );
        }
    }
}
