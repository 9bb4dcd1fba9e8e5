// Stand-in for DevExpress.XtraSplashScreen: splash and wait forms, shown on the UI thread or, before it runs, on a thread of their own.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen
{
    public enum ParentFormState { Unlocked, Locked }

    /// <summary>Base of splash forms: borderless, centred, on top.</summary>
    public class SplashScreen : XtraForm
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
        }

        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    /// <summary>Base of wait forms: a caption and a description over a running progress bar.</summary>
    public class WaitForm : SplashScreen
    {
        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
    }

    public class StandardWaitForm : WaitForm
    {
        readonly Label caption = new Label { Text = "Please Wait", Font = new Font(SystemFonts.DefaultFont.FontFamily, 11, FontStyle.Bold), Location = new Point(16, 12), AutoSize = true };
        readonly Label description = new Label { Text = "Loading ...", Location = new Point(16, 38), AutoSize = true };

        public StandardWaitForm()
        {
            ClientSize = new Size(260, 92);
            Controls.Add(caption);
            Controls.Add(description);
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Bounds = new Rectangle(16, 62, 228, 14) });
            Paint += (s, e) => ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        public override void SetCaption(string text) => caption.Text = text;
        public override void SetDescription(string text) => description.Text = text;
    }

    /// <summary>
    /// Shows one splash or wait form at a time. A form over a parent control is built and shown on the parent's thread
    /// (text drawing under Mono is not safe across threads); one without (the start-up splash, before the message loop
    /// runs) gets a thread of its own, so that it paints while the caller's thread is busy.
    /// A wait form with ParentFormState.Locked disables the parent's form until it is closed.
    /// </summary>
    public class SplashScreenManager
    {
        Form form;
        Thread thread;
        Form lockedForm;

        /// <summary>The manager of the form that is shown, or null.</summary>
        public static SplashScreenManager Default { get; private set; }

        public static void ShowForm(Type type, bool useFadeIn, bool useFadeOut) => ShowForm(null, type, useFadeIn, useFadeOut, ParentFormState.Unlocked);

        public static void ShowForm(Control parent, Type type, bool useFadeIn, bool useFadeOut, ParentFormState parentState)
        {
            if (Default != null) throw new InvalidOperationException("A splash form is already shown.");
            var m = new SplashScreenManager();
            var parentForm = parent?.FindForm();
            Rectangle? over = parent != null && parent.IsHandleCreated ? parent.RectangleToScreen(parent.ClientRectangle) : (Rectangle?)null;
            void Create()
            {
                m.form = (Form)Activator.CreateInstance(type);
                if (over.HasValue)
                {
                    m.form.StartPosition = FormStartPosition.Manual;
                    m.form.Location = new Point(over.Value.X + (over.Value.Width - m.form.Width) / 2, over.Value.Y + (over.Value.Height - m.form.Height) / 2);
                }
            }
            if (over.HasValue)
            {
                Action show = () => { Create(); m.form.Show(parentForm); };
                if (parent.InvokeRequired) parent.Invoke(show); else show();
            }
            else
            {
                var shown = new ManualResetEvent(false);
                Exception error = null;
                m.thread = new Thread(() =>
                {
                    try
                    {
                        Create();
                        m.form.Shown += (s, e) => shown.Set();
                        Application.Run(m.form);
                    }
                    catch (Exception ex) { error = ex; shown.Set(); }
                }) { IsBackground = true, Name = "SplashScreen" };
                m.thread.SetApartmentState(ApartmentState.STA);
                m.thread.Start();
                shown.WaitOne(10000);
                if (error != null) throw new InvalidOperationException("The splash form could not be shown.", error);
            }
            if (parentState == ParentFormState.Locked && parentForm != null)
            {
                m.lockedForm = parentForm;
                parentForm.Enabled = false;
            }
            Default = m;
        }

        public static void CloseForm()
        {
            var m = Default ?? throw new InvalidOperationException("No splash form is shown.");
            Default = null;
            var f = m.form;
            if (f != null && !f.IsDisposed)
            {
                try { if (f.InvokeRequired) f.Invoke(new Action(f.Close)); else { f.Close(); f.Dispose(); } }
                catch (ObjectDisposedException) { } catch (InvalidOperationException) { }
            }
            m.thread?.Join(5000);
            var locked = m.lockedForm;
            if (locked != null && !locked.IsDisposed)
            {
                if (locked.InvokeRequired) locked.BeginInvoke(new Action(() => { locked.Enabled = true; locked.Activate(); }));
                else { locked.Enabled = true; locked.Activate(); }
            }
        }

        public void SetWaitFormCaption(string caption) => OnFormThread(w => w.SetCaption(caption));
        public void SetWaitFormDescription(string description) => OnFormThread(w => w.SetDescription(description));

        void OnFormThread(Action<WaitForm> action)
        {
            if (form is WaitForm w && !w.IsDisposed)
                try { if (w.InvokeRequired) w.Invoke(new Action(() => action(w))); else action(w); }
                catch (ObjectDisposedException) { } catch (InvalidOperationException) { }
        }
    }
}
