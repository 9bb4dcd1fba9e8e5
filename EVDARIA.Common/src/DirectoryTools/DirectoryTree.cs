/*
 * Shows a directory hierarchy in a TreeView and loads it lazily. Initialize puts the root path in
 * a single top node and fills its children through AddChildNodes. Each child that has visible
 * subdirectories gets a "*" placeholder node so the expand button shows, and OnBeforeExpand swaps
 * the placeholder for the real children on first expand. When an initial directory is given, the
 * levels above it are loaded at once and its node is kept in m_SelNode so that Initialize can
 * select it. Because HideSelection is on, selection colours are painted by hand in the select and
 * leave handlers, and errors are kept in m_Error instead of being thrown.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace EVDARIA.Common.DirectoryTools
{
    public class DirectoryTree
    {
        private TreeView m_TreeView;                                // TreeView Control
        private DirectoryToolsError m_Error;                        // last error code
        private bool m_bShowHidden;                                 // TRUE, if hidden directories should be shown also.
        /// <summary>
        /// Node of the initial directory found during Initialize, or null when none matched.
        /// </summary>
        private TreeNode m_SelNode;

        // *********************************************************************
        // constructors
        // *********************************************************************
        public DirectoryTree(TreeView TreeView)
        {
            m_TreeView = TreeView;

            if (m_TreeView != null)
            {
                m_TreeView.BeforeExpand += OnBeforeExpand;
                m_TreeView.BeforeSelect += OnBeforeSelect;
                m_TreeView.AfterSelect += OnAfterSelect;
                m_TreeView.Leave += OnLeave;
            }

            // With a null TreeView every method does nothing and Initialize returns the Pointer
            // code.
            m_Error = (m_TreeView != null) ? DirectoryToolsError.None : DirectoryToolsError.Pointer;
            m_bShowHidden = false;
            m_SelNode = null;
        }
        // *********************************************************************
        public DirectoryTree(TreeView TreeView, string stRoot, bool bShowHidden, TreeViewEventHandler AfterSelect, string stInitDir="")
        {
            m_TreeView = TreeView;

            if (m_TreeView != null)
            {
                m_TreeView.BeforeExpand += OnBeforeExpand;
                m_TreeView.BeforeSelect += OnBeforeSelect;
                m_TreeView.AfterSelect += OnAfterSelect;
                m_TreeView.Leave += OnLeave;

                if (AfterSelect != null)
                {
                    m_TreeView.AfterSelect += AfterSelect;
                }
            }

            m_Error = (m_TreeView != null) ? DirectoryToolsError.None : DirectoryToolsError.Pointer;
            m_bShowHidden = bShowHidden;
            m_SelNode = null;

            // Runs after the AfterSelect handler is attached, so setting the initial selection
            // already raises it.
            Initialize(stRoot, m_bShowHidden, stInitDir);
        }

        // *********************************************************************
        // initialize TreeView
        // *********************************************************************
        public int Initialize(string stRoot, bool bShowHidden, string stInitDir="")
        {
            m_bShowHidden = bShowHidden;

            if (m_TreeView != null)
            {
                m_TreeView.Nodes.Clear();
                // With HideSelection true the native highlight vanishes when focus leaves; OnLeave
                // repaints the selected node instead.
                m_TreeView.HideSelection = true;
                m_SelNode = null;

                // A trailing backslash turns "C:" into "C:\", the same form stSelectedDirectory
                // returns for the root.
                if ((stRoot != "") && (stRoot[stRoot.Length - 1] != '\\'))
                {
                    stRoot += "\\";
                }

                // AddChildNodes compares against full names with a backslash appended, so the
                // initial directory needs one too, e.g. "D:\Data" becomes "D:\Data\".
                if ((stInitDir != "") && (stInitDir[stInitDir.Length - 1] != '\\'))
                {
                    stInitDir += "\\";
                }

                m_TreeView.BeforeExpand += OnBeforeExpand;

                // The root node's text is the whole path and child texts are bare names, so a
                // node's FullPath joins them with the tree's path separator.
                TreeNode Node = new TreeNode(stRoot);

                if (Node != null)
                {
                    m_TreeView.Nodes.Add(Node);

                    // Loads the root's children at once and sets m_SelNode if the initial
                    // directory is found on the way.
                    AddChildNodes(Node, stInitDir);

                    if (m_TreeView.Nodes.Count > 0)
                    {
                        // Expanding the root raises BeforeExpand, but its children are already
                        // real nodes, so nothing is reloaded.
                        m_TreeView.Nodes[0].Expand();

                        if (m_SelNode != null)
                        {
                            // Falls back to the root when no initial directory was given or it was
                            // not found.
                            m_TreeView.SelectedNode = m_SelNode;
                        }
                        else
                        {
                            m_TreeView.SelectedNode = m_TreeView.Nodes[0];
                        }

                        m_TreeView.Select();
                    }
                }
            }

            // m_Error is not reset here, so a code from an earlier failure is still returned.
            return (int)m_Error;
        }

        // *********************************************************************
        // attributes
        // *********************************************************************
        public TreeViewEventHandler AfterSelect
        {
            set
            {
                if (m_TreeView != null)
                {
                    // Adds to the TreeView's event; nothing removes an earlier handler.
                    m_TreeView.AfterSelect += value;
                }
            }
        }

        public string stSelectedDirectory
        {
            get
            {
                try
                {
                    if (m_TreeView != null)
                    {
                        string stSelectedDirectory = "";
                        // With no selected node this throws, and the catch returns "".
                        string stFullPath = m_TreeView.SelectedNode.FullPath;

                        // Collapses each run of backslashes into one: root "C:\" joined with
                        // "Windows" gives FullPath "C:\\Windows", which becomes "C:\Windows". A
                        // trailing backslash stays only where the path already ends with one.
                        for (int nChar = 0; nChar < stFullPath.Length; nChar++)
                        {
                            if (stFullPath[nChar] == '\\')
                            {
                                if ((stSelectedDirectory != "") && (stSelectedDirectory[stSelectedDirectory.Length - 1] != '\\'))
                                {
                                    stSelectedDirectory += "\\";
                                }
                            }
                            else
                            {
                                stSelectedDirectory += stFullPath[nChar];
                            }
                        }

                        return stSelectedDirectory;
                    }
                }
                catch
                {
                }

                return "";
            }
        }

        public int nLastError
        {
            get
            {
                return (int)m_Error;
            }
        }

        // *********************************************************************
        // functions
        // *********************************************************************
        private void AddChildNodes(TreeNode DirNode, string stInitDir="")
        {
            // Uppercasing both sides makes the path comparisons below case-insensitive.
            stInitDir = stInitDir.ToUpper();

            try
            {
                // The child list is read for the path built from the root text and the node names.
                DirectoryInfo Dir = new DirectoryInfo(DirNode.FullPath);

                if (Dir != null)
                {
                    try
                    {
                        DirectoryInfo[] ChildDir = Dir.GetDirectories();

                        if (ChildDir != null)
                        {
                            foreach (DirectoryInfo Info in ChildDir)
                            {
                                if (Info != null)
                                {
                                    // Hidden directories are skipped unless m_bShowHidden is set;
                                    // the same test decides below whether a child has visible
                                    // subdirectories.
                                    if (m_bShowHidden || ((Info.Attributes & FileAttributes.Hidden) == 0))
                                    {
                                        try
                                        {
                                            // Subdirectories are listed before the node is
                                            // created; if this throws, for example for a directory
                                            // that cannot be read, the empty catch skips the
                                            // directory and no node is added.
                                            DirectoryInfo[] InfoChild = Info.GetDirectories();
                                            TreeNode Node = new TreeNode(Info.Name);
                                            bool bInitDirBelow = false;

                                            if(Node != null)
                                            {
                                                if ((stInitDir != "") && (Info.FullName != ""))
                                                {
                                                    string stFullPath = Info.FullName.ToUpper();

                                                    if ((stFullPath != "") && (stFullPath[stFullPath.Length - 1] != '\\'))
                                                    {
                                                        stFullPath += "\\";
                                                    }

                                                    // An exact match marks the node for selection, and a
                                                    // prefix match means the target lies deeper.
                                                    // Example: with the initial directory
                                                    // "C:\DATA\LOGS\" and child "C:\Data", "C:\DATA\" is
                                                    // not equal but is a prefix, so this node is loaded
                                                    // further.
                                                    if (stInitDir == stFullPath)
                                                    {
                                                        m_SelNode = Node;
                                                    }
                                                    else if (stInitDir.StartsWith(Info.FullName.ToUpper() + Path.DirectorySeparatorChar))
                                                    {
                                                        bInitDirBelow = true;
                                                    }
                                                }

                                                DirNode.Nodes.Add(Node);

                                                // Stays true when no subdirectory passes the hidden
                                                // filter, so such nodes get no placeholder and show
                                                // no expand button.
                                                Boolean bEmpty = true;

                                                if (InfoChild != null)
                                                {
                                                    foreach (DirectoryInfo Child in InfoChild)
                                                    {
                                                        if (Child != null)
                                                        {
                                                            if (m_bShowHidden || ((Child.Attributes & FileAttributes.Hidden) == 0))
                                                            {
                                                                bEmpty = false;
                                                            }
                                                        }
                                                    }
                                                }

                                                if (bInitDirBelow)
                                                {
                                                    // the initial directory lies deeper: add the real child nodes instead of the placeholder
                                                    AddChildNodes(Node, stInitDir);
                                                }
                                                else if (!bEmpty)
                                                {
                                                    // The "*" placeholder gives the node an expand
                                                    // button; OnBeforeExpand recognises it by its text
                                                    // and replaces it.
                                                    Node.Nodes.Add("*");
                                                }
                                            }
                                            else
                                            {
                                                m_Error = DirectoryToolsError.DirectoryTreeCreateNode;
                                            }
                                        }
                                        catch
                                        {
                                            
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Reached when listing DirNode's own subdirectories fails; children
                        // already added stay in the tree.
                        m_Error = DirectoryToolsError.DirectoryTreeCreateNode;
                    }
                }
                else
                {
                    m_Error = DirectoryToolsError.Pointer;
                }
            }
            catch
            {
                m_Error = DirectoryToolsError.Unknown;
            }
        }

        // *********************************************************************
        // events
        // *********************************************************************
        private void OnBeforeExpand(object Sender, TreeViewCancelEventArgs e)
        {
            if (m_TreeView != null)
            {
                // Only nodes still holding the placeholder are loaded, and loaded nodes are not
                // reread from disk, so later changes on disk do not show.
                if (e.Node.Nodes.Count > 0)
                {
                    if (e.Node.Nodes[0].Text == "*")
                    {
                        // Suspends redrawing while the placeholder is removed and the children are
                        // added.
                        m_TreeView.BeginUpdate();

                        e.Node.Nodes.Clear();

                        // No initial directory is passed, so expanding never changes m_SelNode.
                        AddChildNodes(e.Node);

                        m_TreeView.EndUpdate();
                    }
                }
            }
        }

        // *********************************************************************
        private void OnBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (m_TreeView != null)
            {
                // Before the selection moves, the old node's hand-painted highlight is reset to
                // the control's own colours.
                TreeNode SelectedNode = m_TreeView.SelectedNode;

                if (SelectedNode != null)
                {
                    SelectedNode.BackColor = m_TreeView.BackColor;
                    SelectedNode.ForeColor = m_TreeView.ForeColor;
                }
            }
        }

        // *********************************************************************
        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            // Paints the new selection by hand, since the native highlight is hidden whenever the
            // control is unfocused.
            e.Node.BackColor = SystemColors.Highlight;
            e.Node.ForeColor = SystemColors.HighlightText;
        }


        // *********************************************************************
        private void OnLeave(object sender, EventArgs e)
        {
            if (m_TreeView != null)
            {
                TreeNode SelectedNode = m_TreeView.SelectedNode;

                if (SelectedNode != null)
                {
                    // Keeps the selected node highlighted after focus leaves, which HideSelection
                    // would otherwise hide.
                    SelectedNode.BackColor = SystemColors.Highlight;
                    SelectedNode.ForeColor = SystemColors.HighlightText;
                }
            }
        }
    }
}
