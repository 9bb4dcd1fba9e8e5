/*
 * Central reporting for errors, warnings, information and success messages: a caller passes a
 * format string, and any subscribed handlers receive the result through a static event.
 * ReportEvent formats and raises every event under one shared lock. Error keeps the latest error
 * text for GetLastError. Quiet scopes raise a shared counter, which each ReportArgs reads into its
 * Quiet flag. Assert logs the stack through ApplicationTracker and then throws.
 */
namespace Common
{
    using System;
    using System.Threading;
    using System.Diagnostics;

    public static class Report
    {
        public class ReportArgs : EventArgs
        {
            public readonly string Message;
            public readonly bool Quiet;
            /// <summary>
            /// Quiet is fixed when the args are built, so handlers see whether a Quiet scope was
            /// open at that moment.
            /// </summary>
            public ReportArgs(string message) { Message = message; Quiet = _QuietStack > 0;}
        }

        public class Quiet : IDisposable
        {
            protected bool _Disposed;
            /// <summary>
            /// Each Quiet increments a shared counter and Dispose decrements it, so nested scopes
            /// stack. Interlocked keeps the count right when threads do this at the same time.
            /// </summary>
            public Quiet() { Interlocked.Increment(ref _QuietStack); }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// _Disposed makes the decrement happen once, whether it comes from Dispose or from the
            /// finalizer.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!_Disposed)
                {
                    _Disposed = true;
                    Interlocked.Decrement(ref _QuietStack);
                }
            }

            ~Quiet()
            {
                Dispose(false);
            }
        }

        static volatile string _LastError = null;
        static object _Lock = new object();
        static volatile int _QuietStack = 0;

        /// <summary>
        /// Returns null for a null description and raises nothing. When string.Format throws, the
        /// raw description is used instead. Handlers run while _Lock is held, so they never
        /// overlap. If the lock is not obtained within one second, no event is raised and the
        /// unformatted description is returned. Monitor is reentrant, so a handler that reports
        /// again on the same thread does not block.
        /// </summary>
        static private string ReportEvent(EventHandler<ReportArgs> theEvent, string description, params object[] formatArgs)
        {
            if (description != null)
            {
                string message = string.Empty;

                if (Monitor.TryEnter(_Lock, 1000))
                {
                    try
                    {
                        try { message = string.Format(description, formatArgs); }
                        catch { message = description; }
                        if (theEvent != null)
                            theEvent(null, new ReportArgs(message));
                    }
                    finally
                    {
                        Monitor.Exit(_Lock);
                    }
                    return message;
                }
                return description;
            }
            return null;
        }

        public static event EventHandler<ReportArgs> OnErrorEvent;
        public static event EventHandler<ReportArgs> OnInfoEvent;
        public static event EventHandler<ReportArgs> OnWarningEvent;
        public static event EventHandler<ReportArgs> OnSuccessEvent;

        /// <summary>
        /// Always returns false, so callers can write return Report.Error(...). The stored last
        /// error is the formatted text, or null when description is null.
        /// </summary>
        public static bool Error(string description, params object[] formatArgs)
        {
            _LastError = ReportEvent(Report.OnErrorEvent, description, formatArgs);
            return false;  
        }

        /// <summary>
        /// Raises nothing and clears the stored last error, since ReportEvent returns null for a
        /// null description.
        /// </summary>
        public static bool Error()
        {
            return Error(null);
        }

        public static void Warning(string description, params object[] formatArgs)
        {
            ReportEvent(Report.OnWarningEvent, description, formatArgs);
        }

        public static void Info(string description, params object[] formatArgs)
        {
            ReportEvent(Report.OnInfoEvent, description, formatArgs);
        }

        /// <summary>
        /// Always returns true, so callers can write return Report.Success(...).
        /// </summary>
        public static bool Success(string description, params object[] formatArgs)
        {
            ReportEvent(Report.OnSuccessEvent, description, formatArgs);
            return true;
        }

        public static bool Success()
        {
            return Success(null);
        }

        /// <summary>
        /// When the condition is false, the exception is thrown only after the log has been
        /// flushed.
        /// </summary>
        public static void Assert(bool condition)
        {
            if (!condition)
            {
                // break immediately if debugger is attached
                if (Debugger.IsAttached) { Debugger.Break(); }

                // also, log assert and stack trace...
                var lineBreak = Environment.NewLine;
                Common.ApplicationTracker.Log(
                    lineBreak + "<ASSERT>" +
                    lineBreak + Environment.StackTrace +
                    lineBreak + "<\\ASSERT>" +
                    lineBreak, true);
                Common.ApplicationTracker.FlushLog();

                // throw exception to close application...
                throw new Exception("ASSERT");
            }
        }

        // return saved last error message, for further processing if need be
        static public string GetLastError()
        {
            return _LastError;
        }
    }
}
