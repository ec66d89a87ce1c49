/*
 * Tests the backup dialog `Form1` against archive files in `backup_db/teacher1`. Each test starts
 * from `Dialog.Work()` and then seeds names with `Archives`, drives the form through `Dialog.Run`
 * or direct calls, and reads results back with `Names`. The tests cover the listing, manual and
 * silent backups, deletion, and the limits on how many archives are kept. The `dialog` collection
 * stops xUnit from running these tests in parallel with the other tests in that collection, which
 * share the same folders.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.load_backupdb;
using inicls;
using Xunit;

[Collection("dialog")]
public class LocalBackupTests
{
    /// <summary>
    /// Builds an auto-archive name dated `back` days before today, so `Day(1, "09_00_00")` gives
    /// yesterday's `yyyy_MM_dd_09_00_00.asmbd`.
    /// </summary>
    static string Day(int back, string time)
    {
        return DateTime.Now.AddDays(-back).ToString("yyyy_MM_dd_") + time + ".asmbd";
    }

    /// <summary>
    /// The files are empty, not zips, so only their names matter to the listing and pruning code.
    /// </summary>
    static void Archives(params string[] names)
    {
        Directory.CreateDirectory("backup_db/teacher1");
        foreach (string name in names) File.WriteAllText("backup_db/teacher1/" + name, "");
    }

    /// <summary>
    /// Sorts the names; because every name starts with a zero-padded `yyyy_MM_dd` date, the oldest
    /// archive comes first.
    /// </summary>
    static string[] Names(string pattern)
    {
        return Directory.GetFiles("backup_db/teacher1", pattern).Select(Path.GetFileName).OrderBy(n => n).ToArray();
    }

    [Fact]
    public void Start_lists_both_kinds_of_archive_newest_first_with_dates()
    {
        Dialog.Work();
        // The days are out of order, so any ordering asserted below must come from the dialog
        // rather than from creation order.
        string[] days = { "01", "04", "02", "12", "10", "09", "13", "03" };
        Archives(days.Select(d => "2026_12_" + d + "_09_30_00.smbd").Concat(days.Select(d => "2026_11_" + d + "_08_00_00.asmbd")).ToArray());
        Form1 f = Dialog.Run(new string[0]);
        Assert.True(Dialog.StillOpen);
        Assert.NotNull(Dialog.Get<PictureBox>(f, "pictureBox1").Image);
        string[] shown = Dialog.Get<ListView>(f, "listView1").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
        Assert.Equal("2026년 12월 13일 09시 30분 00초", shown[0]);
        // The shown dates are zero-padded, so descending ordinal text order is the same as newest
        // first.
        Assert.Equal(shown.OrderByDescending(s => s, StringComparer.Ordinal), shown);
        string[] auto = Dialog.Get<ListView>(f, "listView2").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        Assert.Equal(auto.OrderByDescending(s => s, StringComparer.Ordinal), auto);
    }

    [Fact]
    public void Backup_button_zips_the_working_data_into_a_listed_archive()
    {
        Dialog.Work();
        File.WriteAllText("출결.db", "today");
        Form1 f = Dialog.Run(new[] { "확 인" }, Dialog.Click("button_mycombackup"));
        Assert.Equal(new[] { "데이터를 백업하였습니다." }, Dialog.Seen);
        string archive = Names("*.smbd").Single();
        Assert.Equal(archive, Dialog.Get<ListView>(f, "listView1").Items[0].Text);
        // Besides the archive, the backup leaves the working `출결.db` content in the user's folder.
        Assert.Equal("today", File.ReadAllText("teacher1/출결.db"));
        using (ZipArchive zip = ZipFile.OpenRead("backup_db/teacher1/" + archive))
            Assert.Equal(new[] { "교과의견.db", "출결.db" }, zip.Entries.Select(e => e.Name).OrderBy(n => n));
    }

    [Fact]
    public void Delete_asks_with_the_date_and_deletes_only_on_yes_in_either_list()
    {
        Dialog.Work();
        Archives("2026_12_01_09_30_00.smbd", "2026_12_02_09_30_00.asmbd");
        bool keptOnNo = false;
        // Three confirmations get three answers: no to the first manual delete, then yes to the
        // second one and to the auto delete.
        Form1 f = Dialog.Run(new[] { "아니오", "예", "예" },
            Dialog.Menu("listView1", "삭제ToolStripMenuItem"),
            d => keptOnNo = Names("*.smbd").Length == 1,
            Dialog.Menu("listView1", "삭제ToolStripMenuItem"),
            Dialog.Menu("listView2", "toolStripMenuItem3"));
        Assert.True(keptOnNo);
        // The question quotes the archive's date, which is read from its file name.
        Assert.StartsWith("2026년 12월01일 09시30분00초에 백업된", Dialog.Seen[0]);
        Assert.Empty(Names("*"));
        Assert.Empty(Dialog.Get<ListView>(f, "listView1").Items);
        Assert.Empty(Dialog.Get<ListView>(f, "listView2").Items);
    }

    [Fact]
    public void Silent_backups_make_archives_without_a_window()
    {
        Dialog.Work();
        Form1 f = new Form1(1);
        f.backup_db(false);
        f.backup_db(false, "학기말");
        f.backup_db_auto();
        f.backup_db_auto_old("teacher1");
        // The methods are called on a form that is never shown, and no window may open.
        Assert.Empty(Application.OpenForms);
        string[] made = Names("*.smbd");
        Assert.Equal(2, made.Length);
        Assert.EndsWith("_학기말.smbd", made[1]);
        Assert.Single(Names("*.asmbd"));
        // The auto archive is a real zip with two entries.
        using (ZipArchive zip = ZipFile.OpenRead("backup_db/teacher1/" + Names("*.asmbd")[0]))
            Assert.Equal(2, zip.Entries.Count);
    }

    [Fact]
    public void Backup_keeps_at_most_365_archives_dropping_the_oldest()
    {
        Dialog.Work();
        // There are 365 manual archives on consecutive days, so one more backup would make 366.
        Archives(Enumerable.Range(0, 365).Select(i => new DateTime(2025, 1, 1).AddDays(i).ToString("yyyy_MM_dd_09_00_00") + ".smbd").ToArray());
        new Form1(1).backup_db(false);
        string[] left = Names("*.smbd");
        Assert.Equal(365, left.Length);
        // Only the oldest archive is removed, so the second day now sorts first.
        Assert.Equal("2025_01_02_09_00_00.smbd", left[0]);
    }

    [Fact]
    public void Auto_backup_keeps_the_latest_of_the_newest_earlier_day_and_stops_there()
    {
        Dialog.Work();
        // After the new backup there are six auto archives. Only yesterday's earlier one (09:00)
        // goes, so five remain and the older day is left untouched.
        Archives(Day(0, "00_00_00"), Day(1, "18_00_00"), Day(1, "09_00_00"), Day(2, "20_00_00"), Day(2, "10_00_00"));
        new Form1(1).backup_db_auto();
        string[] left = Names("*.asmbd");
        Assert.Equal(5, left.Length);
        Assert.DoesNotContain(Day(1, "09_00_00"), left);
        Assert.Contains(Day(2, "10_00_00"), left);
    }

    [Fact]
    public void Auto_backup_keeps_maxbdb_archives_or_365_when_it_is_no_number()
    {
        Dialog.Work();
        // Five auto archives with a limit of 3: the new one plus days 1 and 2 remain, and day 2 is
        // the oldest.
        Archives(Enumerable.Range(1, 5).Select(i => Day(i, "09_00_00")).ToArray());
        IniControl.setIni("usd.ini", "webupdown", "maxbdb", "3");
        new Form1(1).backup_db_auto();
        string[] left = Names("*.asmbd");
        Assert.Equal(3, left.Length);
        Assert.Equal(Day(2, "09_00_00"), left[0]);

        // With a non-numeric limit, 365 applies: 3 kept, 2 added and 1 new gives 6, and none are
        // deleted.
        IniControl.setIni("usd.ini", "webupdown", "maxbdb", "많이");
        Archives(Day(3, "09_00_00"), Day(4, "09_00_00"));
        // Archive names go down to seconds, so the wait keeps this backup's name apart from the
        // one made earlier in this test.
        System.Threading.Thread.Sleep(1000);
        new Form1(1).backup_db_auto();
        Assert.Equal(6, Names("*.asmbd").Length);
    }
}
