// Stand-in for DevExpress.XtraBars.Docking: an auto-hide dock panel shown as a side strip that opens and closes on a click;
// a click on the panel's caption offers to dock it at the left, at the bottom or back as auto-hide (raising EndDocking).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class EndDockingEventArgs : EventArgs
    {
        public EndDockingEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; }
    }

    public delegate void EndDockingEventHandler(object sender, EndDockingEventArgs e);

    public class DockPanelOptions
    {
        public bool AllowFloating { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
    }

    /// <summary>The client area of a dock panel.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = DockStyle.Fill; }
    }

    /// <summary>
    /// A panel with its Text as caption; its side is kept in the DockingStyle Dock. A click on the caption opens a menu
    /// that docks the panel at the left or at the bottom of the manager's form, or hides it again in its auto-hide strip.
    /// </summary>
    public class DockPanel : Panel
    {
        const int CaptionHeight = 20;
        readonly ContextMenuStrip dockMenu = new ContextMenuStrip();
        internal DockManager Manager;
        internal AutoHideContainer HideContainer;

        public DockPanel()
        {
            Padding = new Padding(2, CaptionHeight + 2, 2, 2);
            SetStyle(ControlStyles.ResizeRedraw, true);
            dockMenu.Items.Add("Dock left", null, (s, e) => DockAs(DockingStyle.Left, false));
            dockMenu.Items.Add("Dock bottom", null, (s, e) => DockAs(DockingStyle.Bottom, false));
            dockMenu.Items.Add("Auto hide", null, (s, e) => DockAs(DockingStyle.Left, true));
            dockMenu.Opening += (s, e) =>
            {
                ((ToolStripMenuItem)dockMenu.Items[0]).Checked = Visibility == DockVisibility.Visible && Dock == DockingStyle.Left;
                ((ToolStripMenuItem)dockMenu.Items[1]).Checked = Visibility == DockVisibility.Visible && Dock == DockingStyle.Bottom;
                ((ToolStripMenuItem)dockMenu.Items[2]).Checked = Visibility == DockVisibility.AutoHide;
            };
        }

        public new DockingStyle Dock { get; set; } = DockingStyle.Left;
        public Guid ID { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public Size OriginalSize { get; set; }
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }
        public DockVisibility Visibility { get; set; }
        public ControlContainer ControlContainer => Controls.OfType<ControlContainer>().FirstOrDefault();

        [Browsable(true)]
        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }

        /// <summary>Moves the panel to its new place in the manager's form and raises EndDocking.</summary>
        void DockAs(DockingStyle dock, bool autoHide)
        {
            var form = Manager?.Form;
            if (form == null || HideContainer == null) return;
            Parent?.Controls.Remove(this);
            Dock = dock;
            Visibility = autoHide ? DockVisibility.AutoHide : DockVisibility.Visible;
            if (autoHide)
            {
                base.Dock = DockStyle.None;
                HideContainer.Controls.Add(this);
            }
            else
            {
                base.Dock = dock == DockingStyle.Bottom ? DockStyle.Bottom : DockStyle.Left;
                if (dock == DockingStyle.Bottom) Height = OriginalSize.Height > 0 ? OriginalSize.Height : 150;
                else Width = OriginalSize.Width > 0 ? OriginalSize.Width : 200;
                form.Controls.Add(this);
                // Laid out after the bars and the ribbon, before the filling control.
                form.Controls.SetChildIndex(this, form.Controls.GetChildIndex(HideContainer));
                Visible = true;
            }
            Manager.RaiseEndDocking(this);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Y < CaptionHeight && Manager != null) dockMenu.Show(this, new Point(e.X, CaptionHeight));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
            r.X += 4;
            TextRenderer.DrawText(e.Graphics, Text, Font, r, ForeColor, TextFormatFlags.VerticalCenter);
            // The caption's menu glyph.
            e.Graphics.FillPolygon(SystemBrushes.ControlDarkDark, new[] { new Point(Width - 16, 8), new Point(Width - 8, 8), new Point(Width - 12, 13) });
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) dockMenu.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A narrow strip at the side with the captions of its panels; a click on the strip opens the panel beside it
    /// (the container widens) and a second click closes it.
    /// </summary>
    public class AutoHideContainer : Panel
    {
        const int Strip = 19;
        DockPanel open;

        public AutoHideContainer() { SetStyle(ControlStyles.ResizeRedraw, true); }

        DockPanel Panel => Controls.OfType<DockPanel>().FirstOrDefault();

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Visible = false;
            Visible = true;
        }

        /// <summary>A panel docked elsewhere leaves the strip; an empty strip is hidden.</summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            open = null;
            Width = Strip;
            Visible = Panel != null;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.X >= Strip || Panel == null) return;
            var panel = Panel;
            bool opening = open == null;
            open = opening ? panel : null;
            int width = panel.OriginalSize.Width > 0 ? panel.OriginalSize.Width : panel.Width;
            if (opening) panel.SetBounds(Strip, 0, width, Height);
            panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            panel.Visible = opening;
            Width = opening ? Strip + width : Strip;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var panel = Panel;
            if (panel == null) return;
            var state = e.Graphics.Save();
            e.Graphics.TranslateTransform(Strip - 3, 4);
            e.Graphics.RotateTransform(90);
            using (var b = new SolidBrush(ForeColor)) e.Graphics.DrawString(panel.Text, Font, b, 0, 0);
            e.Graphics.Restore(state);
            e.Graphics.DrawLine(SystemPens.ControlDark, Strip - 1, 0, Strip - 1, Height);
        }
    }

    public class AutoHideContainerCollection : List<AutoHideContainer> { }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) { container?.Add(this); }

        public AutoHideContainerCollection AutoHideContainers { get; } = new AutoHideContainerCollection();
        public Control Form { get; set; }
        public object MenuManager { get; set; }
        public StringCollection TopZIndexControls { get; } = new StringCollection();

        /// <summary>Raised when the user has docked a panel anew (from the panel caption's menu).</summary>
        public event EndDockingEventHandler EndDocking;

        internal void RaiseEndDocking(DockPanel panel) => EndDocking?.Invoke(this, new EndDockingEventArgs(panel));

        public void BeginInit() { }

        /// <summary>The panels of the auto-hide containers learn their manager and strip.</summary>
        public void EndInit()
        {
            foreach (var container in AutoHideContainers)
                foreach (var panel in container.Controls.OfType<DockPanel>())
                {
                    panel.Manager = this;
                    panel.HideContainer = container;
                }
        }
    }
}
