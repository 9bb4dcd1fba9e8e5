/*
 * Starts the application: prepares data directories and settings, installs global exception
 * handlers, registers DevExpress skins, shows the splash screen and runs MainForm's message loop.
 * Unreadable settings are replaced by defaults and written back, so a bad settings file does not
 * stop startup. UI-thread exceptions go to Application_ThreadException, other threads' to
 * CurrentDomain_UnhandledException, and anything escaping Application.Run is caught in Main; each
 * path writes a quiet report, and the two handlers also flush the tracker log and report the
 * message again.
 */
using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

using Appccelerate.StateMachine;

using Common;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraEditors.Repository;



namespace MikroCAD
{
    /// <summary>
    /// On .NET Framework, HandleProcessCorruptedStateExceptions lets Main's catch also receive
    /// corrupted-state exceptions such as access violations; STAThread is required for WinForms and
    /// the ActiveX viewer.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        [STAThread]
        private static void Main()
        {
            // Started first; both exception handlers later call ApplicationTracker.FlushLog.
            ApplicationTracker.Start();

            // Make sure the program data directory exists
            Directory.CreateDirectory(Paths.ApplicationDataPath());

            // Read the application settings
            try
            {
                ApplicationSettings.ReadSettings();
            }
            catch
            {
                // Make sure it can never crash by wiping out the file then using the default params
                ApplicationSettings.CreateDefault();
                ApplicationSettings.Write();
            }

            // Catch any unhandled exceptions
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // CatchException routes UI-thread exceptions to the ThreadException handler instead of
            // ending the process; it must be set before any window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Register DX
            SkinManager.EnableFormSkins();
            DevExpress.UserSkins.BonusSkins.Register();
            UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");

            if (!File.Exists(Globals.ProgramDirectory))
            {
                try
                {
                    // CreateDirectory does nothing when the directory already exists; a failure
                    // only shows a message and startup continues.
                    Directory.CreateDirectory(Globals.ProgramDirectory);
                }
                catch (Exception)
                {
                    MessageBox.Show("Could not create directory for program settings: " + Globals.ProgramDirectory);
                }
            }

            // Show the splash screen
            WaitFormManager.ShowSplashscreen();

            try
            {
                // The MainForm constructor closes the splash screen shown just before; the catch
                // closes it again in case construction threw first.
                Application.Run(new MainForm());
            }
            catch (Exception e)
            {
                // Make the wait form go away
                WaitFormManager.Close();

                using (new Report.Quiet())
                {
                    Report.Error(Errors.UnhandledException, e.Message);
                }

                MessageBox.Show(Errors.Unknown + ": " + e.Message);
            }

            // Runs after the message loop ends, whether Run returned normally or threw and was
            // caught above.
            VideoManager.ShutDown();
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The full ToString text, including the stack trace, goes into the quiet report; the
            // second report below carries only the message.
            var exception = e.ExceptionObject.ToString();

            using (new Report.Quiet())
            {
                Report.Error(Errors.UnhandledException, exception);
            }

            ApplicationTracker.FlushLog();

            // Report error
            string message = string.Empty;
            // ExceptionObject may be any object; for non-Exception values the formatted report
            // uses an empty message.
            if (e.ExceptionObject is Exception)
            {
                message = ((Exception)e.ExceptionObject).Message;
            }
            Report.Error(string.Format(Errors.UnhandledException, message));
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            using (new Report.Quiet())
            {
                // Same two-step pattern as the domain handler: full text quietly, log flush, then
                // the message alone.
                Report.Error(Errors.ThreadException, e.Exception.ToString());
            }

            ApplicationTracker.FlushLog();

            // Report error
            Report.Error(string.Format(Errors.ThreadException, e.Exception.Message));
        }
    }
}
