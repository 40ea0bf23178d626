/*
 * Appends one line to a per-day log file in the current directory, and rethrows any failure as an
 * ApplicationException that names the file.
 */
using System;
using System.IO;

namespace My.Tools.MOSSSync.Library.Log
{
    public class Logger
    {
        public static void Log(string message)
        {
            string logFileName = string.Empty;

            try
            {
                // The date is written as eight digits (yyyyMMdd), so each calendar day gets its
                // own file.
                logFileName = Environment.CurrentDirectory + "\\Log_MOSSSync_" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                // Passing true opens in append mode, which keeps earlier lines and creates the
                // file if it is missing.
                StreamWriter w = new StreamWriter(logFileName, true);
                w.WriteLine(message);
                w.Close();
                w.Dispose();
            }
            catch (IOException ioEx)
            {
                throw new ApplicationException("Unable to open or save file " + logFileName + ".", ioEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Unable to log data to " + logFileName + ".", ex);
            }            
        }
    }
}
