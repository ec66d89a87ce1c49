/*
 * Checks the backup-and-restore dialog's cloud features end to end against a local HTTP server,
 * each test starting from a fresh working folder made by Dialog.Work. Popups are answered from the
 * given list in order, and what they said is read back from Dialog.Seen.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.load_backupdb;
using Xunit;

[Collection("dialog")]
public class CloudTests
{
    /// <summary>
    /// Reads a private control of the dialog by its field name.
    /// </summary>
    static string Text(Form1 f, string label)
    {
        return Dialog.Get<Control>(f, label).Text;
    }

    [Fact]
    public void Status_shows_the_cloud_times_and_the_two_newest_dated_backups()
    {
        Dialog.Work();
        // Three dated archives are stored out of order, so the labels must sort them by timestamp.
        foreach (string name in new[] { "b_3-2", "b_3-2_a", "ba_3-2_20261130093000", "ba_3-2_20261202093000", "ba_3-2_20261201093000" })
            Dialog.PutCloud(name, "cloud");
        Form1 f = Dialog.Run(new string[0]);
        Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d$", Text(f, "linkLabel1"));
        Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d$", Text(f, "linkLabel2"));
        // The newest dated archive fills the first label and the next one the second; the oldest
        // is not shown.
        Assert.Equal("2026-12-02 09:30", Text(f, "linkLabel_backup1"));
        Assert.Equal("2026-12-01 09:30", Text(f, "linkLabel_backup2"));
    }

    [Fact]
    public void Without_a_signed_in_user_the_cloud_buttons_are_off()
    {
        // An empty user in usd.ini counts as not signed in.
        Dialog.Work("");
        Form1 f = Dialog.Run(new string[0]);
        Assert.False(Dialog.Get<Button>(f, "button_cloudbackup").Enabled);
        Assert.False(Dialog.Get<Button>(f, "button_cloudbokgu").Enabled);
    }

    [Fact]
    public void Cloud_backup_uploads_without_evaluation_data_and_reloads_the_labels()
    {
        Dialog.Work();
        // The wait step returns false until the first dated label is filled again, so the run
        // lasts until the status has reloaded.
        Form1 f = Dialog.Run(new[] { "확 인" }, Dialog.Click("button_cloudbackup"), d => Text(d, "linkLabel_backup1") != "");
        Assert.Equal(new[] { "클라우드에 자료를 백업하였습니다." }, Dialog.Seen);
        // The evaluation file 교과의견.db in the user folder is left out of the upload.
        Assert.Equal(new[] { "출결.db" }, Dialog.CloudNames("b_3-2"));
        Assert.Contains("-", Text(f, "linkLabel1"));
        // The label's Tag names the dated archive, which holds the same content.
        Assert.Equal(new[] { "출결.db" }, Dialog.CloudNames((string)Dialog.Get<Control>(f, "linkLabel_backup1").Tag));
    }

    [Fact]
    public void Cloud_restore_asks_loads_and_copies_into_the_working_folder_on_close()
    {
        Dialog.Work();
        Dialog.PutCloud("b_3-2", "cloud");
        Form1 f = Dialog.Run(new[] { "예" }, Dialog.Click("button_cloudbokgu"));
        // Answering the question closes the dialog with OK.
        Assert.Equal(DialogResult.OK, f.DialogResult);
        Assert.Contains("에 저장한 자료를 불러오겠습니까?", Dialog.Seen.Single());
        Assert.Equal("cloud", File.ReadAllText("출결.db"));
    }

    [Fact]
    public void Auto_label_backs_up_locally_then_loads_the_auto_backup()
    {
        Dialog.Work();
        Dialog.PutCloud("b_3-2_a", "auto");
        // The question closed unanswered loads nothing; the second one is answered.
        Dialog.Run(new[] { "", "예" }, Dialog.Link("linkLabel2"), Dialog.Link("linkLabel2"));
        Assert.Equal(2, Dialog.Seen.Count);
        Assert.Equal("auto", File.ReadAllText("출결.db"));
        // A cloud load first leaves exactly one local *.smbd backup in the user's backup folder.
        Assert.Single(Directory.GetFiles("backup_db/teacher1", "*.smbd"));
    }

    [Fact]
    public void Dated_link_backs_up_locally_then_loads_that_backup()
    {
        Dialog.Work();
        Dialog.PutCloud("ba_3-2_20261201093000", "first");
        Dialog.PutCloud("ba_3-2_20261202093000", "second");
        Dialog.Run(new[] { "예" }, Dialog.Link("linkLabel_backup2"));
        // The second dated label is the older of the two archives.
        Assert.Equal("first", File.ReadAllText("출결.db"));
        Assert.Single(Directory.GetFiles("backup_db/teacher1", "*.smbd"));
    }

    [Fact]
    public void Missing_cloud_files_show_none_the_restore_button_does_nothing_and_a_load_fails()
    {
        Dialog.Work();
        // The first step waits for both none-found texts; the restore click then shows nothing, so
        // the first answer goes to the question from linkLabel2.
        Dialog.Run(new[] { "예", "확 인" }, d => Text(d, "linkLabel1") == "백업된 파일 없음." && Text(d, "linkLabel2") == "자동 백업된 파일 없음.",
            Dialog.Click("button_cloudbokgu"), Dialog.Link("linkLabel2"));
        Assert.Equal(2, Dialog.Seen.Count);
        Assert.Equal("클라우드 자료를 불러오는데 실패했습니다.", Dialog.Seen[1]);
        // The failed load leaves the working file as it was.
        Assert.Equal("attendance", File.ReadAllText("출결.db"));
    }

    [Fact]
    public void Server_down_shows_the_connection_failure()
    {
        Dialog.Work();
        // A free port with nothing listening makes every request fail to connect.
        Dialog.Server("http://127.0.0.1:" + Dialog.FreePort() + "/");
        Form1 f = Dialog.Run(new string[0]);
        Assert.Equal("클라우드 연결 실패!", Text(f, "linkLabel1"));
        Assert.Equal("클라우드 연결 실패!", Text(f, "linkLabel2"));
        Assert.Equal("", Text(f, "linkLabel_backup1"));
    }
}
