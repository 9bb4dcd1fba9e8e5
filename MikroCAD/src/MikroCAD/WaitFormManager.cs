/*
 * Shows and closes one DevExpress wait form or splash screen at a time through
 * SplashScreenManager. A single static flag, guarded by a shared lock, records whether a form is
 * shown. Every Show variant does nothing while the flag is set, and Close does nothing while it is
 * clear. Errors from the manager are reported quietly and the flag is updated regardless, so each
 * Show needs one matching Close.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace MikroCAD
{
    /// <summary>
    /// ウェイトフォーム表示
    /// </summary>
    internal class WaitFormManager
    {

        /// <summary>フォーム表示中ならtrue</summary>
        static bool IsVisible = false;
        /// <summary>
        /// One lock for all methods, so a Show and a Close on different threads cannot interleave
        /// their check and update of IsVisible.
        /// </summary>
        static readonly object lockobj = new object();

        /// <summary>
        /// ウェイトフォーム表示
        /// </summary>
        /// <param name="caption">キャプション</param>
        /// <param name="desc">ディスクリプション</param>
        public static void Show(XtraUserControl ctrl, string caption = "", string desc = "", ParentFormState parentState = ParentFormState.Unlocked)
        {
            lock (lockobj)
            {
                if (!IsVisible)
                {
                    try
                    {
                        // Attaches the wait form to the given control. With the default Unlocked
                        // state, the parent form stays usable while the wait form is shown.
                        SplashScreenManager.ShowForm(ctrl, typeof(StandardWaitForm), true, true, parentState);
                    }
                    catch (Exception ex)
                    {
                        using (new Common.Report.Quiet())
                            Common.Report.Error(Errors.UnhandledException, ex.Message);
                    }
                    // Empty strings keep the form's own text; a null argument is not equal to ""
                    // and is passed on.
                    if (caption != "") SplashScreenManager.Default.SetWaitFormCaption(caption);
                    if (desc != "") SplashScreenManager.Default.SetWaitFormDescription(desc);
                    // Set even when ShowForm threw, so a later Close is still needed before
                    // another form can be shown.
                    IsVisible = true;
                }
            }
        }

        static public void ShowSplashscreen()
        {            
            lock (lockobj)
            {
                if (!IsVisible)
                {
                    try
                    {
                        SplashScreenManager.ShowForm(typeof(AppSplashScreen), true, true);
                    }
                    catch (Exception ex)
                    {
                        using (new Common.Report.Quiet())
                            Common.Report.Error(Errors.UnhandledException, ex.Message);
                    }
                    IsVisible = true;
                }
            }
        }

        /// <summary>
        /// ウェイトフォーム表示
        /// </summary>
        /// <param name="caption">キャプション</param>
        /// <param name="desc">ディスクリプション</param>
        public static void Show(string caption = "", string desc = "")
        {
            lock(lockobj)
            {
                if (!IsVisible)
                {
                    try
                    {
                        // Same as the control overload, but without a parent control or lock
                        // state.
                        SplashScreenManager.ShowForm(typeof(StandardWaitForm), true, true);
                    }
                    catch (Exception ex)
                    {
                        using (new Common.Report.Quiet())
                            Common.Report.Error(Errors.UnhandledException, ex.Message);
                    }
                    if (caption != "") SplashScreenManager.Default.SetWaitFormCaption(caption);
                    if (desc != "") SplashScreenManager.Default.SetWaitFormDescription(desc);
                    IsVisible = true;
                }
            }
        }

        /// <summary>
        /// ウェイトフォームを閉じる
        /// </summary>
        public static void Close()
        {
            lock (lockobj)
            {
                if (IsVisible)
                {
                    try
                    {
                        SplashScreenManager.CloseForm();
                    }
                    catch (Exception ex)
                    {
                        using (new Common.Report.Quiet())
                            Common.Report.Error(Errors.UnhandledException, ex.Message);
                    }
                    // Cleared even if closing threw, so the next Show attempts a new form.
                    IsVisible = false;
                }
            }
        }

    }
}
