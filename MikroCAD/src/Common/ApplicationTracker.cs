/*
 * Writes a session log file and per-method timing statistics for the application. Start opens a
 * new log file, removes old logs, writes a header and subscribes to the Tracker and Report events.
 * Report messages then flow through Log, which timestamps each line and raises OnLog, while
 * tracker exit events add timings to the shared _Profiler dictionary. Finish writes a per-method
 * summary and flushes the log. Log, FlushLog, LogFileName and LogLines use the logger that Start
 * creates, so Start must run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using MikroCAD;

namespace Common
{
    public static class ApplicationTracker
    {
        #region Public Events

        /// <summary>
        /// Occurs when the Application Tracker writes to the log file.
        /// </summary>
        public static event EventHandler<Report.ReportArgs> OnLog;
       
        #endregion

        #region Public Methods

        /// <summary>
        /// Enables the Application Tracker
        /// </summary>
        public static void Start()
        {
            // A second Start ends the running session first, so that session's profiler summary
            // goes into the old log file before the logger and profiler are replaced.
            if (_Running)
            {
                Finish();
            }

            _Running = true;

            // Extract a few items of information here while we know they are OK.
            var start = DateTime.Now;
            var logFolder = Logger.LogPath;
            ClearLogs(logFolder);
            // Month and day are not zero-padded, and the ToFileTime tick count keeps starts on the
            // same day from getting the same file name.
            var newLogFile = start.Year + "-" + start.Month + "-" + start.Day + " [" + start.ToFileTime() + "] MikroCAD.log";
            var logFile = Path.Combine(logFolder, newLogFile);

            _Logger = new Logger(logFile, ApplicationSettings.Instance.AutoFlushLog);
            // A new dictionary is created for each session, so timings never carry over from an
            // earlier session.
            _Profiler = new Dictionary<string, List<TimeSpan>>();

            _Logger.Log("".PadRight(102, '-'));

            var entryAssembly = Assembly.GetEntryAssembly();
            var entryAssemblyName = Assembly.GetEntryAssembly().GetName();

            var programName = entryAssemblyName.Name;
            string systemArchitecture = entryAssemblyName.ProcessorArchitecture.ToString();

            string programVersion = entryAssemblyName.Version.ToString();

            // When an AssemblyTitle attribute is present it replaces the assembly name in the
            // heading; the version and architecture still come from the assembly name.
            object[] attributes = entryAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), true);
            if (attributes.Length > 0)
            {
                programName = ((AssemblyTitleAttribute)attributes[0]).Title;
            }

            _Logger.Log(programName);
            _Logger.Log(string.Empty);
            _Logger.Log("Version: " + programVersion);
            _Logger.Log("Architecture: " + systemArchitecture);
            _Logger.Log("".PadRight(102, '-'));

            // Hook into tracker logging events

            // Removed first, so a second session does not log every report and timing twice.
            Tracker.OnEnterEvent -= LogTracker_OnEnterEvent;
            Tracker.OnExitEvent -= ProfilerTracker_OnExitEvent;
            Report.OnInfoEvent -= Report_OnInfoEvent;
            Report.OnErrorEvent -= Report_OnErrorEvent;
            Report.OnWarningEvent -= Report_OnWarningEvent;
            Report.OnSuccessEvent -= Report_OnSuccessEvent;

            // Enter events are written straight to the logger, so they do not raise OnLog; the
            // report events below go through Log and do raise it.
            Tracker.OnEnterEvent += LogTracker_OnEnterEvent;
            Tracker.OnExitEvent += ProfilerTracker_OnExitEvent;


            Report.OnInfoEvent += Report_OnInfoEvent;
            Report.OnErrorEvent += Report_OnErrorEvent;
            Report.OnWarningEvent += Report_OnWarningEvent;
            Report.OnSuccessEvent += Report_OnSuccessEvent;
        }

        /// <summary>
        /// Disables the tracker and outputs a profile summary to the log file.
        /// </summary>
        public static void Finish()
        {
            // Calling Finish before Start, or calling it twice, does nothing.
            if (!_Running) return;

            try
            {
                // ProfilerTracker_OnExitEvent takes the same dictionary as its lock, so no timing
                // is added while the summary is being read.
                Monitor.Enter(_Profiler);

                if (_Profiler.Count > 0)
                {
                    _Logger.Log("".PadRight(102, '-'));

                    _Logger.Log("Profiler Results");

                    _Logger.Log("".PadRight(102, '-'));

                    foreach (KeyValuePair<string, List<TimeSpan>> pair in _Profiler)
                    {
                        if (pair.Value.Count != 0)
                        {
                            var average = 0.0;
                            var peak = 0.0;
                            var sum = 0.0;

                            foreach (TimeSpan ts in pair.Value)
                            {
                                sum += ts.TotalMilliseconds;
                                if (ts.TotalMilliseconds > peak)
                                {
                                    peak = ts.TotalMilliseconds;
                                }
                            }

                            // Example: timings of 10.4, 20.9 and 5.0 ms give a sum of 36.3, a peak
                            // of 20.9 and an average of 12.1. After int truncation these print as
                            // 12 avg, 20 peak, 36 total and 3 calls.
                            average = sum / pair.Value.Count;


                            // The method name is right-aligned in 40 characters and each number in
                            // a fixed width, so the rows line up as columns.
                            var inputString = pair.Key.PadLeft(40);

                            inputString += " : ";

                            inputString += ((int)average).ToString().PadLeft(7) + " avg ( ";
                            inputString += ((int)peak).ToString().PadLeft(7) + " peak, ";
                            inputString += ((int)sum).ToString().PadLeft(9) + " total, ";
                            inputString += pair.Value.Count.ToString().PadLeft(7) + " calls)";


                            _Logger.Log(inputString);
                        }

                    }

                    _Logger.Log("".PadRight(102, '-'));
                }
            }
            finally
            {
                Monitor.Exit(_Profiler);
            }

            // Writes out anything the logger still holds in memory, including the summary just
            // added.
            _Logger.Flush();

            _Running = false;
        }

        /// <summary>
        /// Logs a new line to the log file
        /// </summary>
        /// <param name="message">The message to log</param>
        public static void Log(string message)
        {
            Log(message, false);
        }

        /// <summary>
        /// Logs a new line to the log file - disables 'Report_OnEvent' calls
        /// </summary>
        /// <param name="message">The message to log</param>
        /// <param name="noEvents">If true report events will not be thrown</param>
        public static void Log(string message, bool noEvents)
        {
            // Null, empty or whitespace-only messages are dropped without writing anything or
            // raising OnLog.
            if (string.IsNullOrWhiteSpace(message))
            {
                return;
            }

            _Logger.Log("[" + DateTime.Now.ToLongTimeString() + "] " + message);

            if (!noEvents)
            {
                // Copying the handler to a local keeps it from becoming null between the check and
                // the call. The sender is null because the class is static.
                var handler = OnLog;
                if (handler != null)
                {
                    handler(null, new Report.ReportArgs(message));
                }
            }
        }

        /// <summary>
        /// Flushes the in-memory log out to the file
        /// </summary>
        public static void FlushLog()
        {
            _Logger.Flush();
        }

        /// <summary>
        /// Gets the name of the current log file
        /// </summary>
        public static string LogFileName
        {
            get { return _Logger.LogFile; }
        }

        /// <summary>
        /// Gets all log lines
        /// </summary>
        public static string LogLines
        {
            get { return _Logger.LogLines; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Deletes .log files in the folder whose creation time is more than 30 whole days ago.
        /// TimeSpan.Days truncates, so a file 30 days and 23 hours old is kept. A missing folder,
        /// or any failure while listing or deleting, is ignored, so logging still starts.
        /// </summary>
        private static void ClearLogs(string logFolder)
        {
            if (!Directory.Exists(logFolder)) return;

            try
            {
                string[] logs = Directory.GetFiles(logFolder, "*.log");
                
                DateTime currentDate = DateTime.Now;
                
                foreach (var logFile in logs)
                {
                    if ((currentDate - File.GetCreationTime(logFile)).Days > 30)
                    {
                        File.Delete(logFile);
                    }
                }
            }
            catch { }
        }

        #region Log OnEnter Events

        private static void LogTracker_OnEnterEvent(object sender, Tracker.TrackerEnterArgs e)
        {
            // Methods marked ProfileOnly are left out of the log, but ProfilerTracker_OnExitEvent
            // still collects their exit times.
            if (e.Method.GetCustomAttributes(typeof(ProfileOnlyAttribute), true).Length > 0) return;

            _Logger.Log("[" + DateTime.Now.ToLongTimeString() + "] " + e.Message);
        }
        #endregion

        #region Log OnExit Events
        /// <summary>
        /// Timings are keyed by method name only, so overloads and same-named methods in different
        /// classes share one row of the summary.
        /// </summary>
        private static void ProfilerTracker_OnExitEvent(object sender, Tracker.TrackerExitArgs e)
        {
            try
            {
                Monitor.Enter(_Profiler);

                if (!_Profiler.ContainsKey(e.Method.Name))
                {
                    _Profiler.Add(e.Method.Name, new List<TimeSpan>());
                }

                _Profiler[e.Method.Name].Add(e.Time);
            }
            finally
            {
                Monitor.Exit(_Profiler);
            }
        }
        #endregion

        #region Log OnReport events

        private static void Report_OnInfoEvent(object sender, Report.ReportArgs e)
        {
            // Info messages keep their text unchanged, while the other three kinds get an ERROR,
            // WARNING or SUCCESS prefix. All of them are timestamped and raise OnLog through Log.
            Log(e.Message);
        }
        private static void Report_OnErrorEvent(object sender, Report.ReportArgs e)
        {
            Log("ERROR: " + e.Message);
        }
        private static void Report_OnWarningEvent(object sender, Report.ReportArgs e)
        {
            Log("WARNING: " + e.Message);
        }
        private static void Report_OnSuccessEvent(object sender, Report.ReportArgs e)
        {
            Log("SUCCESS: " + e.Message);
        }
        #endregion
        #endregion
        #region Fields

        /// <summary>
        /// Set by Start and cleared only as the last step of Finish.
        /// </summary>
        private static bool _Running = false;

        private static Logger _Logger = null;

        /// <summary>
        /// Maps each method name to every duration recorded for it in this session. It is also the
        /// lock object for all access to itself.
        /// </summary>
        private static Dictionary<string, List<TimeSpan>> _Profiler = null;
        #endregion
    }
}
