/*
 * Checks that CThreadSafeControl can change and read WinForms controls from a worker thread that
 * does not own them. The main thread shows the form so the controls have handles, then pumps
 * messages with Application.DoEvents until the worker ends; without that pump, any call handed
 * over to the UI thread would never run. Results go into captured locals and are asserted only
 * after the worker has finished.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using EVDARIA.Common.ThreadSafeControls;
using Xunit;

namespace MikroCAD.Tests.Common
{
    public class ThreadSafeControlTests
    {
        [Fact]
        public void WorkerThreadSetsAndReadsControls()
        {
            using (Form Frm = new Form())
            {
                TextBox Box = new TextBox { Text = "old" };
                ListBox List = new ListBox();
                ComboBox Combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                Frm.Controls.AddRange(new Control[] { Box, List, Combo });
                Frm.Show();

                string stPrevious = null, stList = null, stCombo = null;
                bool bWasEnabled = false;
                Thread Worker = new Thread(() =>
                {
                    // SetText returns the text it replaced, and SetEnabled returns the previous
                    // Enabled state.
                    stPrevious = CThreadSafeControl.SetText(Box, "new");
                    bWasEnabled = CThreadSafeControl.SetEnabled(Box, false);
                    // ListBox and ComboBox take the same calls: after adding one, two and three
                    // and removing index 0 the items are two and three, so index 1 selects
                    // "three".
                    foreach (Control Ctrl in new Control[] { List, Combo })
                    {
                        CThreadSafeControl.AddTextItem(Ctrl, "one");
                        CThreadSafeControl.AddTextItem(Ctrl, "two");
                        CThreadSafeControl.AddTextItem(Ctrl, "three");
                        CThreadSafeControl.RemoveItemAt(Ctrl, 0);
                        CThreadSafeControl.SetSelectedIndex(Ctrl, 1);
                    }
                    stList = CThreadSafeControl.GetSelectedText(List);
                    stCombo = CThreadSafeControl.GetSelectedText(Combo);
                });
                Worker.Start();
                while (Worker.IsAlive) Application.DoEvents();

                Assert.Equal("old", stPrevious);
                Assert.Equal("new", Box.Text);
                Assert.True(bWasEnabled);
                Assert.False(Box.Enabled);
                Assert.Equal("three", stList);
                Assert.Equal("three", stCombo);
            }
        }
    }
}
