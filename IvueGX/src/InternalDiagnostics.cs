/*
 * Appends one line per call to a fixed trace log file, prefixed with the current local time in
 * sortable format.
 */
using System;
using System.IO;



namespace IvueGX
{
  internal class InternalDiagnostics
    {
        internal static void WriteTrace(string s)
        {
            using (StreamWriter swLog = new StreamWriter(@"M:\TEMP\IVUEGX25.TRACE.LOG", true))
            {
                swLog.WriteLine(DateTime.Now.ToString("s") + " " + s);
            }
        }
    }
}
