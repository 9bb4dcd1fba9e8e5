// Stand-in for DevExpress.XtraBars.Docking: an auto-hide dock panel shown as a side strip that opens and closes on a click.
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

    /// <summary>A panel with its Text as caption; its side is kept in the DockingStyle Dock. It is never re-docked here.</summary>
    public class DockPanel : Panel
    {
        const int CaptionHeight = 20;

        public DockPanel() { Padding = new Padding(2, CaptionHeight + 2, 2, 2); SetStyle(ControlStyles.ResizeRedraw, true); }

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

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
            r.X += 4;
            TextRenderer.DrawText(e.Graphics, Text, Font, r, ForeColor, TextFormatFlags.VerticalCenter);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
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

        /// <summary>Raised when a panel is docked anew; panels are not re-docked by the user here.</summary>
        public event EndDockingEventHandler EndDocking;

        public void BeginInit() { }
        public void EndInit() { }
    }
}
