using System;
using System.IO;
using System.Windows.Forms;

namespace IvueGX
{
    /// <summary>
    /// Reports an unexpected error to the user and appends it to the day's file in the error-log
    /// folder of LocalStorage.
    /// </summary>
    internal static class ErrorHandling
    {
        public static void ProcessException(Exception ex)
        {
            try
            {
                File.AppendAllText(string.Format("{0}\\{1:yyyyMMdd}.log", LocalStorage.GetErrorLogsStorage(), DateTime.Now),
                    string.Format("{0:u} {1}{2}", DateTime.Now, ex, Environment.NewLine));
            }
            catch { }

            MessageBox.Show(ex.Message, "IvueGX", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
