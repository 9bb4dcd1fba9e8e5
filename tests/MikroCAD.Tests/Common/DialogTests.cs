/*
 * Tests two of the shared controls by driving them in live forms. The directory tree tests build a
 * fresh temporary folder tree, show the control in a form, and check its nodes and selection
 * through the inner TreeView. The dialog test uses Execute, which hooks Application.Idle, to reach
 * the modal dialog while CInputStringDialog.Execute is blocked. Through that hook it inspects the
 * dialog, types into it and clicks a button.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVDARIA.Common;
using EVDARIA.Common.DirectoryTools;
using Xunit;

namespace MikroCAD.Tests.Common
{
    // The DevExpress-based controls of EVDARIA.Common (on stubs/DevExpress); paths need MONO_IOMAP=all.
    public class DialogTests
    {
        /// <summary>
        /// Sorted so the assertions do not depend on the order in which the control adds its nodes.
        /// </summary>
        static string[] Texts(TreeNodeCollection Nodes) { return Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(s => s).ToArray(); }

        /// <summary>
        /// Throws if no node has the text, so a missing folder fails the test right here.
        /// </summary>
        static TreeNode Node(TreeNodeCollection Nodes, string stText) { return Nodes.Cast<TreeNode>().First(n => n.Text == stText); }

        [Fact]
        public void DirectoryTreeExpandsFoldersAndReportsTheSelection()
        {
            // A GUID-named folder keeps each run apart from earlier runs and from the other test.
            string stRoot = Path.Combine(Path.GetTempPath(), "common_" + Guid.NewGuid().ToString("N"));
            foreach (string stDir in new[] { "A/A1/A11", "A/A2", "B", ".hidden/C" })
                Directory.CreateDirectory(Path.Combine(stRoot, stDir));

            using (Form Frm = new Form())
            {
                string stSelected = "";
                CDirectoryTreeControl Tree = null;
                // The null-conditional read covers the handler running before the constructor
                // returns, while Tree is still null.
                Tree = new CDirectoryTreeControl(Frm, stRoot, false, Path.Combine(stRoot, "A"), (s, e) => stSelected = Tree?.stSelectedDirectory);
                Frm.Show();
                TreeView View = Tree.Controls.OfType<TreeView>().Single();
                TreeNode A = Node(View.Nodes[0].Nodes, "A");

                // View.Nodes[0] is the root; ".hidden" exists on disk but must not be listed.
                Assert.Equal(new[] { "A", "B" }, Texts(View.Nodes[0].Nodes));
                // Before expansion, a folder with subfolders holds only a "*" placeholder node.
                Assert.Equal(new[] { "*" }, Texts(A.Nodes));
                Assert.Same(A, View.SelectedNode);
                A.Expand();
                Assert.Equal(new[] { "A1", "A2" }, Texts(A.Nodes));
                Assert.Equal(new[] { "*" }, Texts(Node(A.Nodes, "A1").Nodes));
                // A2 has no subfolders, so it gets no placeholder and cannot be expanded.
                Assert.Empty(Node(A.Nodes, "A2").Nodes);

                View.SelectedNode = Node(A.Nodes, "A2");
                // Both sides go through DirectoryInfo.FullName so that differences in separators
                // or trailing slashes do not matter.
                Assert.Equal(new DirectoryInfo(Path.Combine(stRoot, "A", "A2")).FullName, new DirectoryInfo(stSelected).FullName);
            }
        }

        [Fact]
        public void DirectoryTreeSelectsADeepInitialDirectoryAndANewRoot()
        {
            string stRoot = Path.Combine(Path.GetTempPath(), "common_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(stRoot, "A/A1/A11"));
            Directory.CreateDirectory(Path.Combine(stRoot, "B"));

            using (Form Frm = new Form())
            {
                CDirectoryTreeControl Tree = new CDirectoryTreeControl(Frm, stRoot, false, Path.Combine(stRoot, "A", "A1", "A11"));
                Frm.Show();
                TreeView View = Tree.Controls.OfType<TreeView>().Single();
                Assert.Equal("A11", View.SelectedNode.Text);
                Assert.Equal(new DirectoryInfo(Path.Combine(stRoot, "A", "A1", "A11")).FullName, new DirectoryInfo(Tree.stSelectedDirectory).FullName);

                // After Initialize is called with B, the top node is selected instead of B's node.
                Tree.Initialize(Path.Combine(stRoot, "B"));
                Assert.Same(View.Nodes[0], View.SelectedNode);
            }
        }

        // Runs CInputStringDialog.Execute and, once the dialog is up, types stType and presses the button.
        static string Execute(string stDefault, string stType, string stButton, Action<Form> Check)
        {
            // Declared before it is assigned so the lambda can unsubscribe itself.
            EventHandler OnIdle = null;
            OnIdle = (s, e) =>
            {
                Form Dlg = Application.OpenForms.OfType<CInputStringDialog>().FirstOrDefault();
                // Idle can fire before the modal dialog is open; the handler waits for a later
                // call.
                if (Dlg == null) return;
                // Unsubscribing before the click keeps this handler from acting on a dialog opened
                // by a later Execute call.
                Application.Idle -= OnIdle;
                Check(Dlg);
                // A null stType leaves the default text in the box.
                if (stType != null) Dlg.Controls["TextEdit_Input"].Text = stType;
                ((IButtonControl)Dlg.Controls[stButton]).PerformClick();
            };
            Application.Idle += OnIdle;
            // Blocks until the button click closes the dialog, then returns what Execute gives
            // back.
            return CInputStringDialog.Execute("Scan name", "Name of the scan:", stDefault);
        }

        [Fact]
        public void InputStringDialogReturnsTheTypedString()
        {
            bool bOkEnabled = true;
            string stCaption = null, stOk = null;
            Assert.Equal("scan 2", Execute("", "scan 2", "SimpleButton_Ok", Dlg =>
            {
                bOkEnabled = Dlg.Controls["SimpleButton_Ok"].Enabled;
                stCaption = Dlg.Controls["LabelControl_Caption"].Text;
                stOk = Dlg.Controls["SimpleButton_Ok"].Text;
            }));
            // Checked as the dialog opened, before typing: with an empty default the OK button
            // starts disabled.
            Assert.False(bOkEnabled);
            Assert.Equal("Name of the scan:", stCaption);
            Assert.Equal("OK", stOk);
            // Cancel yields an empty string, even though the default was "scan 1".
            Assert.Equal("", Execute("scan 1", null, "SimpleButton_Cancel", Dlg => { }));
        }
    }
}
