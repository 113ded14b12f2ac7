using System;
using System.IO;
using System.Collections.Generic;

namespace BRIMENIX.Task.Office2PDF.Util
{
    /// <summary>
    /// Calls go through one static instance set by UseSensibleDefaults; until it is set, every
    /// message is dropped.
    /// </summary>
    class Logger
    {
        /// <summary>
        /// Static, so each new Logger overwrites the file name and folder of every other one.
        /// </summary>
        private static string fileName;
        private static string location;
        public static string GetFileName()
        {
            return fileName;
        }
        public static string GetFolder()
        {
            return location;
        }
        /// <summary>
        /// Stored, but messages of every level are written whatever it holds.
        /// </summary>
        private LogLevel level;

        private static Dictionary<int, Logger> objects = new Dictionary<int, Logger>();
        private static Logger instance = null;

        public class LogTime : IDisposable
        {
            private DateTime startTime;
            private string title;

            public LogTime(string title)
            {
                startTime = DateTime.Now;
                this.title = title;
                // Verbose level; the time is hour, minute, then seconds and milliseconds.
                Logger.LogMsg("Start time for {0} {1}", Logger.LogLevel.Verbose, title, startTime.ToString("HH:mm s:fff"));
            }

            public void Dispose()
            {
                TimeSpan ts = DateTime.Now - startTime;
                Logger.LogMsg("Total duration for {0} (milliseconds): {1}", Logger.LogLevel.Verbose, title, ts.TotalMilliseconds);
            }
        }

        // order does matter, but not the index numbers
        public enum LogLevel
        {
            Error = 0,
            Warning = 1,
            Info = 2,
            Verbose = 3

        }

        public Logger(string logFileName, string logLocation, LogLevel logLevel)
        {
            fileName = logFileName;
            location = logLocation;
            level = logLevel;
        }

        /// <summary>
        /// Any failure while writing is swallowed, so logging can never throw into the caller.
        /// </summary>
        public static void LogMsg(string logText, LogLevel logLevel)
        {
            try
            {
                if (instance != null)
                {
                    instance.LogMe(logText, logLevel);
                }
            }
            catch
            {
            }

        }

        private void LogMe(string logText, LogLevel loglevel)
        {
            // The active file is always name.log; kept files get a date suffix before .log.
            string filepath = System.IO.Path.Combine(location, fileName) + ".log";
            string filePathAndName = System.IO.Path.Combine(location, fileName);
            string dotdelim = ".";

            string newFilepath = filePathAndName + dotdelim + DateTime.Now.ToString("dd.MM.yyyy") + ".log";

            //Lock a section so multible threads can log. This is still a Call from EPDM, lock the File Name, so it can not
            // be changed while a process is writing 
            lock (this)
            {

                // Is File to big start a new and keep the old one
                FileInfo f = new FileInfo(filepath);
                // Checked before each write, so a file can pass 3 MB (3145728 bytes) by at most
                // one line before it is moved aside.
                if (f.Exists && f.Length > (1024 * 1024 * 3)) // is larger than 3 Mb
                {
                    // A file for today may already have been kept, so pick a name that is still free
                    if (File.Exists(newFilepath))
                    {
                        // A second roll-over on the same day adds the time down to milliseconds to
                        // get a free name.
                        newFilepath = filePathAndName + dotdelim + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff") + ".log";
                    }
                    //File is 3 MB start new File but keep the old one
                    File.Move(filepath, newFilepath);
                }

                // Create a writer and open the file
                using (StreamWriter log = File.AppendText(filepath))
                {
                    log.WriteLine(string.Format("[{0}] {1}: {2}",
                        DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss.fff"),
                        loglevel.ToString(),
                        logText));
                }

            }

        }


        /// <summary>
        /// Logs the text at Info level.
        /// </summary>
        public static void LogMsg(string logText)
        {
            LogMsg(logText, LogLevel.Info);
        }

        /// <summary>
        /// The text is used as a format string, so a literal brace in it needs doubling or
        /// string.Format throws before the message is logged.
        /// </summary>
        public static void LogMsg(string logText, LogLevel logLevel, params object[] list)
        {
            LogMsg(string.Format(logText, list), logLevel);
        }

        /// <summary>
        /// With doNotOverWrite set, an existing instance is kept; otherwise a new one replaces it.
        /// </summary>
        public static void UseSensibleDefaults(string logFileName, string logLocation, LogLevel logLevel, bool doNotOverWrite = false)
        {

            if (instance != null)
            {
                if (doNotOverWrite)
                {
                    return;
                }
            }

            instance = new Logger(logFileName, logLocation, logLevel);


        }
    }
}
