/*
 * Appends one line per message to a log file, by default POS_PC_v3.log under the working
 * directory. Each line holds the local time to the millisecond, the bracketed level and the text.
 */
using System;
using System.IO;

namespace POS_PC
{
    /// <summary>
    /// Appends time-stamped lines to a log file.
    /// </summary>
    public class SimpleLogger
    {
        private readonly string logFile;
        private readonly object fileLock = new object();

        public SimpleLogger(string logFile = "POS_PC_v3.log")
        {
            this.logFile = logFile;
        }

        public void Info(string text)
        {
            WriteLine("INFO", text);
        }

        public void Error(string text)
        {
            WriteLine("ERROR", text);
        }

        private void WriteLine(string level, string text)
        {
            // The lock keeps lines from concurrent callers on one logger whole; separate loggers
            // on the same file do not share it.
            lock (fileLock)
            {
                File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + text + Environment.NewLine);
            }
        }
    }
}
