/*
 * Appends text messages to a file and also keeps every message in the LogLines string. Log and
 * Flush share one lock around the writer. If the file cannot be opened, only file output stops,
 * and the in-memory copy keeps working.
 */
using System;
using System.IO;

namespace Common
{
    public class Logger
    {
        private String _LogFile;
        private object _LogLock = new object();
        /// <summary>
        /// Stays null when the constructor could not create the directory or open the file, and Log
        /// and Flush then skip file output.
        /// </summary>
        private StreamWriter _Writer;

        /// <summary>
        /// Gets or sets the log lines. This should be done in a different way, but this logger is just for MikroCAD!
        /// </summary>
        /// <value>The log lines.</value>
        public string LogLines { get; internal set; }

        public Logger(String fileName, Boolean flushImmediately)
        {
            _LogFile = fileName;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                _Writer = File.AppendText(_LogFile);
                // With flushImmediately false, lines stay buffered until Flush is called.
                _Writer.AutoFlush = flushImmediately;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(MikroCAD.Errors.CannotCreateLogfile, "MikroCAD");
            }
        }

        public void Log(string message)
        {
        	// Serializes LogLines and writes to the shared StreamWriter.
        	lock(_LogLock)
        	{
        		// This runs before the null check, so LogLines grows even when no file is open.
        		LogLines += message + Environment.NewLine;
        		if (_Writer == null)
            {
                 return;
            }
        		// A failing write is swallowed here and does not throw to the caller.
        		try
            {
                 _Writer.WriteLine(message);
            }
            catch
            {
                
            }
        	}
        }

        public void Flush()
        {
            lock (_LogLock)
            {
                if (_Writer == null)
                {
                    return;
                }
                try
                {
                    _Writer.Flush();
                }
                catch
                {
                }
            }
        }

        public String LogFile
        {
            get { return _LogFile; }
        }

        public static String LogPath
        {
            get { return System.IO.Path.Combine(Paths.ApplicationDataPath(), "Logs"); }
        }
    }
}
