// One window that runs each part of EVDARIA.Common and prints what it did and read: ini values,
// registry values, password levels and file, control access from a worker thread, a directory
// tree on a folder made here, the input string dialog, the "Path" variable and the display colours.
// Run with MONO_IOMAP=all (the directory tree builds paths with backslashes) and Path set.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EVDARIA.Common;
using EVDARIA.Common.DirectoryTools;
using EVDARIA.Common.IniFiles;
using EVDARIA.Common.Password;
using EVDARIA.Common.RegistryTools;
using EVDARIA.Common.ThreadSafeControls;

/// <summary>
/// Main builds the window and hands the demo to Run once the window is shown, so the demo runs
/// inside the message loop that Application.Run starts; Log is the output box that every Print call
/// writes to.
/// </summary>
class Program
{
    /// <summary>
    /// Log is assigned in Main before the form is shown, so any Print call made earlier would fail
    /// on a null reference.
    /// </summary>
    static TextBox Log;

    static void Print(string stLine)
    {
        Console.WriteLine(stLine);
        // Each line goes both to the console and to the log box, so the output can be read even
        // after the window closes.
        Log.AppendText(stLine + Environment.NewLine);
    }

    [STAThread]
    static void Main()
    {
        string stDir = Path.Combine(Path.GetTempPath(), "CommonExample");
        // The folder is deleted recursively and created again, so each run starts with no ini
        // file, password file or tree left from an earlier run.
        if (Directory.Exists(stDir)) Directory.Delete(stDir, true);
        Directory.CreateDirectory(stDir);

        Form Form = new Form { Text = "Common example", ClientSize = new Size(1000, 640) };
        Log = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Bounds = new Rectangle(0, 0, 640, 640), Font = new Font(FontFamily.GenericMonospace, 8) };
        Panel TreePanel = new Panel { Bounds = new Rectangle(650, 10, 340, 260) };
        Label Status = new Label { Bounds = new Rectangle(650, 280, 340, 20) };
        ListBox List = new ListBox { Bounds = new Rectangle(650, 305, 340, 80) };
        Form.Controls.AddRange(new Control[] { Log, TreePanel, Status, List });

        // display colours
        int nY = 400;
        // Adds one colour swatch and one name label for each public field of DisplayColors,
        // starting at y = 400 and moving 38 px down per field; each field is read as a static
        // Color.
        foreach (FieldInfo Field in typeof(DisplayColors).GetFields())
        {
            Color Col = (Color)Field.GetValue(null);
            Form.Controls.Add(new Label { Bounds = new Rectangle(650, nY, 40, 30), BackColor = Col, BorderStyle = BorderStyle.FixedSingle });
            Form.Controls.Add(new Label { Bounds = new Rectangle(700, nY + 8, 290, 20), Text = Field.Name + ": " + Col.Name });
            nY += 38;
        }

        Form.Shown += (s, e) => Run(Form, stDir, TreePanel, Status, List);
        Application.Run(Form);
    }

    static void Run(Form Form, string stDir, Panel TreePanel, Label Status, ListBox List)
    {
        // ini file
        string stIni = Path.Combine(stDir, "example.ini");
        CIniFile Ini = CIniFile.Create(stIni);
        Ini.WriteString("Scanner", "Name", "MC 1");
        Ini.WriteInteger("Scanner", "Port", 42);
        Ini.WriteFloat("Scanner", "Gain", 1.25);
        Ini.WriteBool("View", "Grid", true);
        Ini.WriteString("Temp", "Note", "to be erased");
        Print("ini: wrote Scanner/Name=MC 1, Port=42, Gain=1.25, View/Grid=true, Temp/Note to " + stIni);
        // The name is read with the section and key in lower case, although they were written as
        // "Scanner" and "Name", so the printed value shows how lookup treats letter case;
        // "Missing" was never written and prints its default.
        Print("ini: read Name=" + Ini.ReadString("scanner", "name", "?") + " Port=" + Ini.ReadInteger("Scanner", "Port", 0)
            + " Gain=" + Ini.ReadFloat("Scanner", "Gain", 0) + " Grid=" + Ini.ReadBool("View", "Grid", false)
            + " Missing=" + Ini.ReadString("Scanner", "Missing", "(default)"));
        // The same list is passed to each read that follows, so the printed lists show what each
        // call leaves in it.
        List<string> Items = new List<string>();
        Ini.ReadSections(Items);
        Print("ini: sections " + string.Join(", ", Items));
        Ini.ReadSection("Scanner", Items);
        Print("ini: keys of Scanner " + string.Join(", ", Items));
        Ini.DeleteKey("Scanner", "Port");
        Ini.EraseSection("Temp");
        // Line breaks are replaced with " | " so the whole file prints as one log line.
        Print("ini: deleted Scanner/Port and erased Temp, file now: " + File.ReadAllText(stIni).Replace("\r\n", " | "));

        // registry
        CRegistry.Initialize("EVDARIA.CommonExample");
        CRegistry Reg = new CRegistry("Example");
        Reg.WriteString("Camera", "Name", "MC 1");
        Reg.WriteBool("Camera", "Mirror", true);
        Reg.WriteInteger("Camera", "Port", 42);
        Reg.WriteFloat("Camera", "Gain", 1.25);
        Print("registry: wrote Camera/Name=MC 1, Mirror=true, Port=42, Gain=1.25");
        Print("registry: read Name=" + Reg.ReadString("Camera", "Name", "?") + " Mirror=" + Reg.ReadBool("Camera", "Mirror", false)
            + " Port=" + Reg.ReadInteger("Camera", "Port", 0) + " Gain=" + Reg.ReadFloat("Camera", "Gain", 0));
        Print("registry: sections " + string.Join(", ", Reg.ReadSections(Items)) + "; Camera values " + string.Join(", ", Reg.ReadSectionValues("Camera")));

        // passwords
        string stPwd = Path.Combine(stDir, "example.pwd");
        CPasswordAdmin Admin = new CPasswordAdmin(stPwd);
        // These passwords are checked before any password has been set in the new file.
        foreach (string stPassword in new[] { "", "a", "b", "superuser", "wrong" })
            Print("password: \"" + stPassword + "\" gives level " + Admin.GetPasswordLevel(stPassword));
        Admin.SetNewPassword(PasswordLevel.Admin, "admin");
        Admin.Write();
        // A second admin object reads the saved file, so the level it reports shows whether Write
        // stored the new password.
        Print("password: set Admin to \"admin\" and saved; reloaded file gives level " + new CPasswordAdmin(stPwd).GetPasswordLevel("admin"));
        // The handler is attached first, so the level set on the next line can be reported through
        // it.
        CPasswordAdmin.PasswordChanged += Level => Print("password: current level changed to " + Level);
        CPasswordAdmin.CurrentPasswordLevel = PasswordLevel.Admin;

        // controls from a worker thread
        Thread Worker = new Thread(() =>
        {
            CThreadSafeControl.SetText(Status, "set from the worker thread");
            CThreadSafeControl.AddTextItem(List, "first item");
            CThreadSafeControl.AddTextItem(List, "second item");
            CThreadSafeControl.SetSelectedIndex(List, 1);
            Print("thread: label reads \"" + CThreadSafeControl.GetText(Status) + "\", list selection \""
                + CThreadSafeControl.GetSelectedText(List) + "\" at " + CThreadSafeControl.GetSelectedIndex(List));
        });
        // While the worker runs, the UI thread keeps processing messages, so work that the worker
        // sends to the controls can run in the meantime.
        Worker.Start();
        while (Worker.IsAlive) Application.DoEvents();

        // directory tree
        foreach (string stSub in new[] { "Scans/2024", "Scans/2025", "Calibration" })
            Directory.CreateDirectory(Path.Combine(stDir, "Tree", stSub));
        // Tree starts as null so that the handler can refer to it; selection events raised before
        // the constructor returns are skipped.
        CDirectoryTreeControl Tree = null;
        Tree = new CDirectoryTreeControl(TreePanel, Path.Combine(stDir, "Tree"), false, "",
            (s, e) => { if (Tree != null) Print("tree: selected " + Tree.stSelectedDirectory); });
        TreeView View = (TreeView)Tree.Controls[0];
        // First throws if no child of the first root node has the text "Scans"; selecting its
        // first child triggers the selection handler.
        TreeNode Scans = View.Nodes[0].Nodes.Cast<TreeNode>().First(Node => Node.Text == "Scans");
        Scans.Expand();
        View.SelectedNode = Scans.Nodes[0];

        // input string dialog
        Print("dialog: entered \"" + CInputStringDialog.Execute("Input", "Name of the scan:", "scan 1") + "\"");

        // Path variable
        string stPath = Environment.GetEnvironmentVariable("Path");
        // Adding and removing the folder is only tried when "Path" exists.
        if (stPath == null)
            Print("path: the variable \"Path\" is not set");
        else
        {
            CEnvironmentTools.AddToPath(stDir);
            Print("path: added, Path ends with " + Tail(Environment.GetEnvironmentVariable("Path")));
            CEnvironmentTools.RemoveFromPath(stDir);
            Print("path: removed, Path ends with " + Tail(Environment.GetEnvironmentVariable("Path")));
        }

        // Col.Name gives a colour's known name, or its hex ARGB value for other colours.
        foreach (FieldInfo Field in typeof(DisplayColors).GetFields())
            Print("colour: " + Field.Name + " = " + ((Color)Field.GetValue(null)).Name);
    }

    /// <summary>
    /// Longer strings keep only their last 50 characters after "...", so a 120-character Path
    /// prints from index 70 on.
    /// </summary>
    static string Tail(string st) { return st.Length > 50 ? "..." + st.Substring(st.Length - 50) : st; }
}
