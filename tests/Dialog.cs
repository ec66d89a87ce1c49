/*
 * Harness for the backup-and-restore dialog. Work builds a fresh working folder and points usd.ini
 * at a per-folder prefix on one shared local cloud server, which StartCloud launches once;
 * PutCloud and CloudNames read and write that server's folder directly. Run shows the dialog
 * modally and drives it with a 100 ms timer that answers popups and runs the steps in turn.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using dravalio.schoolmaster.load_backupdb;
using inicls;

// One collection, so that the tests run one at a time; at its end the stand-in stops.
[Xunit.CollectionDefinition("dialog")]
public class DialogCollection : Xunit.ICollectionFixture<DialogCollection>, IDisposable
{
    public void Dispose()
    {
        Dialog.StopCloud();
    }
}

// Opens the dialog as Main does, in a new working folder, and drives it as a user does: each
// step runs once the cloud status has loaded, and the popups are answered in turn.
static class Dialog
{
    /// <summary>
    /// Label text of each popup, in the order popups appeared during the last Run.
    /// </summary>
    public static List<string> Seen = new List<string>();
    public static bool StillOpen;
    public static string CloudRoot;
    /// <summary>
    /// Starts the server on first use, so all tests share one process and port.
    /// </summary>
    static readonly Lazy<int> cloud = new Lazy<int>(StartCloud);
    static Process server;

    // The working folder: the program's files, two *.db and the user's copy of them.
    public static void Work(string user = "teacher1")
    {
        string from = AppDomain.CurrentDomain.BaseDirectory, dir = Path.Combine(Path.GetTempPath(), "lbdb_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "imag"));
        // Copies the program's image, .i and .ini files under their relative paths; the imag
        // folder is made first so its files have a place to go.
        foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories).Where(f => f.Contains("imag") || f.EndsWith(".i") || f.EndsWith(".ini")))
            File.Copy(f, Path.Combine(dir, f.Substring(from.TrimEnd('/').Length + 1)));
        // Changes the process's current folder, on which every relative path in the program and
        // tests depends.
        Directory.SetCurrentDirectory(dir);
        // db_out_in uses this value as the user folder path, here teacher1 under the working
        // folder.
        IniControl.setIni("usd.ini", "login", "user", user);
        // The folder's own name as URL prefix keeps each test's cloud files apart on the shared
        // server.
        Server("http://127.0.0.1:" + cloud.Value + "/" + Path.GetFileName(dir) + "/");
        File.WriteAllText("출결.db", "attendance");
        File.WriteAllText("교과의견.db", "opinion");
        // Seeds the teacher1 folder with both .db files, whatever user was written above.
        new dravalio.schoolmaster.arrange_ending.Form1(1, "teacher1").copy_userdir();
    }

    public static void Server(string address)
    {
        IniControl.setIni("usd.ini", "webupdown", "server", address);
    }

    // A zip holding 출결.db with the given text, on the stand-in under ban/2026/.
    public static void PutCloud(string name, string text)
    {
        string path = Path.Combine(CloudRoot, Path.GetFileName(Directory.GetCurrentDirectory()), "ban/2026", name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        // Create mode refuses an existing file, so each name can be put only once per test.
        using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
        using (StreamWriter w = new StreamWriter(zip.CreateEntry("출결.db").Open()))
            w.Write(text);
    }

    public static string[] CloudNames(string name)
    {
        using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(CloudRoot, Path.GetFileName(Directory.GetCurrentDirectory()), "ban/2026", name)))
            return zip.Entries.Select(e => e.Name).OrderBy(n => n).ToArray();
    }

    public static Form1 Run(string[] answers, params Func<Form1, bool>[] steps)
    {
        Seen = new List<string>();
        StillOpen = false;
        Queue<string> queue = new Queue<string>(answers);
        HashSet<Form> answered = new HashSet<Form>();
        Form1 dialog = new Form1();
        int step = 0;
        bool busy = false;
        Exception error = null;
        Stopwatch watch = Stopwatch.StartNew();
        // A Windows Forms timer ticks on the UI thread and keeps ticking while a popup's own modal
        // loop runs.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form popup in Application.OpenForms.Cast<Form>().ToList())
            {
                // answered.Add returns false for a popup already handled, so each popup gets one
                // answer.
                if (popup == dialog || !popup.Visible || !answered.Add(popup)) continue;
                Seen.Add(string.Join(" ", popup.Controls.OfType<Label>().Select(l => l.Text)));
                // Once the answers run out a popup gets "", which matches no button and simply
                // closes it.
                string answer = queue.Count > 0 ? queue.Dequeue() : "";
                Button button = popup.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer);
                if (button != null) button.PerformClick();
                else popup.Close();
            }
            LinkLabel status = Get<LinkLabel>(dialog, "linkLabel1");
            // Waits while a step is running or while the status link still shows the connecting
            // text.
            if (busy || (status.Visible && status.Text == "클라우드 연결 중...")) return;
            if (watch.Elapsed.TotalSeconds > 30 || step == steps.Length)
            {
                // Recorded before Close, which would otherwise set a DialogResult.
                StillOpen = dialog.Visible && dialog.DialogResult == DialogResult.None;
                dialog.Close();
                return;
            }
            // Run outside the tick, so that the timer goes on answering the step's popups.
            busy = true;
            dialog.BeginInvoke(new Action(() =>
            {
                // A step that returns false is retried on a later tick, which is how wait
                // conditions are written; an exception ends the run.
                try { if (steps[step](dialog)) step++; }
                catch (Exception ex) { error = ex; step = steps.Length; }
                busy = false;
            }));
        };
        timer.Start();
        dialog.ShowDialog();
        timer.Dispose();
        if (error != null) throw new Exception("a step failed", error);
        return dialog;
    }

    public static T Get<T>(Form1 dialog, string name)
    {
        return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
    }

    public static Func<Form1, bool> Click(string button)
    {
        return d => { Get<Button>(d, button).PerformClick(); return true; };
    }

    // Selects the first item of a list and clicks an item of its menu.
    public static Func<Form1, bool> Menu(string list, string item)
    {
        return d =>
        {
            Get<ListView>(d, list).Items[0].Selected = true;
            Get<ToolStripMenuItem>(d, item).PerformClick();
            return true;
        };
    }

    // Clicks a link label, by its Click or its LinkClicked.
    public static Func<Form1, bool> Link(string label)
    {
        return d =>
        {
            LinkLabel link = Get<LinkLabel>(d, label);
            // linkLabel2 is driven through Control.OnClick and the others through OnLinkClicked
            // with their first link.
            if (label == "linkLabel2") typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { EventArgs.Empty });
            else typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            return true;
        };
    }

    public static void StopCloud()
    {
        if (server != null) server.Kill();
    }

    public static int FreePort()
    {
        // Port 0 lets the system pick a free port, which is read and then released.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    // The stand-in cloud server, on a free port, serving a temporary folder.
    static int StartCloud()
    {
        int port = FreePort();
        string repo = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "stubs/cloud_server.py"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
        CloudRoot = Path.Combine(Path.GetTempPath(), "lbdb_cloud_" + port);
        Directory.CreateDirectory(CloudRoot);
        server = Process.Start(new ProcessStartInfo("python3", "\"" + repo + "/stubs/cloud_server.py\" " + port + " \"" + CloudRoot + "\"")
        {
            UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
        });
        // Reading both redirected streams keeps the server from blocking on full pipes.
        server.BeginErrorReadLine();
        server.BeginOutputReadLine();
        // Polls for up to 5 seconds, 50 tries 100 ms apart, until the server accepts connections.
        for (int i = 0; i < 50; i++)
        {
            try { new TcpClient("127.0.0.1", port).Close(); break; }
            catch (SocketException) { Thread.Sleep(100); }
        }
        return port;
    }
}
