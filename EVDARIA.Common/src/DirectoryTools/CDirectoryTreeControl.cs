/*
 * Wraps a TreeView in a user control that fills its parent and hands all directory logic to a
 * DirectoryTree built on that TreeView. The one-argument constructor leaves the tree empty until
 * Initialize is called. The longer constructor loads the root and an optional initial directory at
 * once. Selection queries and AfterSelect handlers pass straight through to the DirectoryTree.
 */
using System.Windows.Forms;
using System.Drawing;

namespace EVDARIA.Common.DirectoryTools
{
    public class CDirectoryTreeControl : DevExpress.XtraEditors.XtraUserControl
    {
        private DirectoryTree m_Tree;
        private System.ComponentModel.IContainer components = null;
        private TreeView TreeView_Dir;

        public CDirectoryTreeControl(Control ParentWnd)
        {
            InitializeComponent();
            // Setting Parent attaches the control to ParentWnd during construction, so callers
            // need not add it to a Controls collection.
            base.Parent = ParentWnd;
            base.Visible = true;
            this.Dock = DockStyle.Fill;

            // No root is loaded here; Initialize must be called before the tree shows anything.
            m_Tree = new DirectoryTree(TreeView_Dir);
        }

        public CDirectoryTreeControl(Control ParentWnd, string stRoot, bool bShowHidden, string stInitDir = "", TreeViewEventHandler AfterSelect = null)
        {
            InitializeComponent();
            base.Parent = ParentWnd;
            base.Visible = true;
            this.Dock = DockStyle.Fill;

            m_Tree = new DirectoryTree(TreeView_Dir, stRoot, bShowHidden, AfterSelect, stInitDir);
        }

        public void Initialize(string stRoot, bool bShowHidden=false)
        {
            if (m_Tree != null)
            {
                m_Tree.Initialize(stRoot, bShowHidden, "");
            }
        }

        /// <summary>
        /// Each assignment adds another handler through DirectoryTree; earlier handlers stay
        /// subscribed.
        /// </summary>
        public TreeViewEventHandler AfterSelect
        {
            set
            {
                if (m_Tree != null)
                {
                    m_Tree.AfterSelect = value;
                }
            }
        }

        /// <summary>
        /// Returns "" when there is no tree or nothing is selected.
        /// </summary>
        public string stSelectedDirectory
        {
            get
            {
                if (m_Tree != null)
                {
                    return m_Tree.stSelectedDirectory;
                }
                else
                {
                    return "";
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.TreeView_Dir = new TreeView();
            this.SuspendLayout();
            // 
            // TreeView_Dir
            // 
            this.TreeView_Dir.BackColor = SystemColors.Window;
            this.TreeView_Dir.BorderStyle = BorderStyle.FixedSingle;
            this.TreeView_Dir.Dock = DockStyle.Fill;
            this.TreeView_Dir.ForeColor = SystemColors.WindowText;
            this.TreeView_Dir.Location = new Point(0, 0);
            this.TreeView_Dir.Name = "TreeView_Dir";
            this.TreeView_Dir.Size = new Size(504, 561);
            this.TreeView_Dir.TabIndex = 1;
            // 
            // CDirectoryTreeControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TreeView_Dir);
            this.Name = "CDirectoryTreeControl";
            this.Size = new Size(504, 561);
            this.ResumeLayout(false);
        }
    }
}
