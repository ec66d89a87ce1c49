/*
 * Lets the user pick which *.db files in a backup folder to restore, then copies the picked files
 * into the user folder and the working folder. The caller sets the public properties before
 * showing it, because OnLoad turns them into the title and the red notice. The form closes with OK
 * after a restore, or with Cancel from its cancel button or Esc.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dravalio.schoolmaster.db_out_in
{
    // ============================================================
    //   백업에서 복원할 db 고르기
    // ============================================================
    public class pop_selectdb : Form
    {
        // 띄우기 전에 정하는 값 (정하지 않으면 "다름"으로 나온다)
        public bool Isadmin_db { get; set; }
        public bool Notsame_year { get; set; } = true;
        public bool Different_user { get; set; } = true;
        /// <summary>
        /// Must be set before a restore: the empty default makes Directory.CreateDirectory throw.
        /// </summary>
        public string Userdir { get; set; } = "";

        string folder;
        CheckedListBox dblist = new CheckedListBox();
        Label notice = new Label();

        public pop_selectdb(string folder, Point parentLocation, Size parentSize)
        {
            this.folder = folder;
            this.Text = "복원할 자료 선택";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(320, 300);
            this.StartPosition = FormStartPosition.Manual;
            // Uses the outer size, known once ClientSize is set, so the whole window centers on
            // the parent.
            this.Location = new Point(parentLocation.X + (parentSize.Width - this.Width) / 2,
                                      parentLocation.Y + (parentSize.Height - this.Height) / 2);

            dblist.SetBounds(10, 10, 300, 190);
            dblist.CheckOnClick = true;
            foreach (string afile in Directory.GetFiles(folder, "*.db"))
            {
                // Every file starts checked, so restore copies all of them unless the user
                // unchecks some.
                dblist.Items.Add(Path.GetFileName(afile), true);
            }

            notice.SetBounds(10, 205, 300, 45);
            notice.ForeColor = Color.Red;

            Button button_bokwon = new Button();
            button_bokwon.Text = "복 원";
            button_bokwon.SetBounds(140, 258, 80, 30);
            button_bokwon.Click += new EventHandler(button_bokwon_Click);

            Button button_cancel = new Button();
            button_cancel.Text = "취 소";
            button_cancel.DialogResult = DialogResult.Cancel;
            button_cancel.SetBounds(230, 258, 80, 30);

            this.Controls.AddRange(new Control[] { dblist, notice, button_bokwon, button_cancel });
            this.CancelButton = button_cancel;
        }

        // --------------------------------------------------
        //   보일 때 설정값 읽기
        // --------------------------------------------------
        protected override void OnLoad(EventArgs e)
        {
            if (Isadmin_db) { this.Text += " (교육과정담당자)"; }
            // The notice builds up line by line, year warning first and user warning second,
            // within the two-line height of the label.
            if (Notsame_year) { notice.Text += "※ 다른 학년도의 자료입니다.\n"; }
            if (Different_user) { notice.Text += "※ 다른 사용자의 자료입니다."; }
            base.OnLoad(e);
        }

        // --------------------------------------------------
        //   고른 db를 사용자 폴더와 작업폴더에 복사
        // --------------------------------------------------
        private void button_bokwon_Click(object sender, EventArgs e)
        {
            Directory.CreateDirectory(Userdir);
            foreach (string aname in dblist.CheckedItems)
            {
                // Each checked file goes to both places with overwrite; the bare name in the
                // second copy lands in the current working folder.
                File.Copy(Path.Combine(folder, aname), Path.Combine(Userdir, aname), true);
                File.Copy(Path.Combine(folder, aname), aname, true);
            }
            // Setting DialogResult closes the modal form and hands OK back to ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
