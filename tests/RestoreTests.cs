/*
 * Tests restoring data from manual and auto archives through the dialog's context menus. Each test
 * makes a backup, then overwrites the working copy and the user's copy with `changed`. It then
 * checks that a restore brings back `attendance`, the content the backup held, while a cancel
 * keeps `changed`. A file that is not a zip must produce a failure message and leave the dialog
 * open.
 */
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.load_backupdb;
using Xunit;

[Collection("dialog")]
public class RestoreTests
{
    // A backup of the working data, then the data changed in the working and the user's folder.
    static void BackupThenChange(bool auto)
    {
        Dialog.Work();
        // Auto backups appear in `listView2` and manual ones in `listView1`, which is why the
        // tests below pick their list accordingly.
        if (auto) new Form1(1).backup_db_auto();
        else new Form1(1).backup_db(false);
        File.WriteAllText("출결.db", "changed");
        File.WriteAllText("teacher1/출결.db", "changed");
    }

    [Fact]
    public void Restore_of_a_backup_brings_the_chosen_data_back_and_closes()
    {
        BackupThenChange(false);
        Form1 f = Dialog.Run(new[] { "복 원" }, Dialog.Menu("listView1", "복원ToolStripMenuItem"));
        // An OK result shows the dialog closed itself after the restore.
        Assert.Equal(DialogResult.OK, f.DialogResult);
        Assert.Equal("attendance", File.ReadAllText("출결.db"));
        Assert.Equal("attendance", File.ReadAllText("teacher1/출결.db"));
    }

    [Fact]
    public void Restore_of_an_auto_backup_brings_the_data_back()
    {
        BackupThenChange(true);
        Form1 f = Dialog.Run(new[] { "복 원" }, Dialog.Menu("listView2", "toolStripMenuItem2"));
        Assert.Equal(DialogResult.OK, f.DialogResult);
        Assert.Equal("attendance", File.ReadAllText("출결.db"));
    }

    [Fact]
    public void Cancel_in_the_chooser_changes_nothing()
    {
        BackupThenChange(false);
        // Choosing cancel in the chooser must leave both changed copies as they are.
        Dialog.Run(new[] { "취 소" }, Dialog.Menu("listView1", "복원ToolStripMenuItem"));
        Assert.Equal("changed", File.ReadAllText("출결.db"));
        Assert.Equal("changed", File.ReadAllText("teacher1/출결.db"));
    }

    [Fact]
    public void A_damaged_archive_says_so_and_the_dialog_stays_open()
    {
        Dialog.Work();
        Directory.CreateDirectory("backup_db/teacher1");
        // Content that is not a zip makes the restore fail.
        File.WriteAllText("backup_db/teacher1/2026_12_01_09_30_00.smbd", "not a zip");
        Dialog.Run(new[] { "확 인" }, Dialog.Menu("listView1", "복원ToolStripMenuItem"));
        Assert.Equal(new[] { "백업데이터를 복원하는데 실패했습니다." }, Dialog.Seen);
        Assert.True(Dialog.StillOpen);
    }
}
