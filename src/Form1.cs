/*
 * Lists, creates, deletes and restores backups of a user's data folder, as local zip archives and
 * through cloud operations handed to other forms. The constructor reads the user id from
 * ./usd.ini, derives the backup folder backup_db/<user>, and fills two lists: manual archives
 * (*.smbd) and automatic ones (*.asmbd). Both kinds are named by a zero-padded timestamp, so an
 * ordinal sort is also a chronological sort. On Load a background thread asks the cloud for backup
 * times and file names and passes one packed string back to the UI thread through Invoke. Restores
 * end by setting DialogResult to OK; cloud restores also set copy_to_workingdir, so FormClosed
 * copies the restored data into the working folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;

// 사용자 정의 클래스 using
using kjuclass;
using inicls;
using dravalio.web_hamsu;

namespace dravalio.schoolmaster.load_backupdb
{
    // ============================================================
    //   db 자료를 백업, 복원
    // ============================================================
    public partial class Form1 : Form
    {
        // -------- 클래스 내 전역변수 선언 ---------------------------
        string userdir = "", userdirr = "";
        /// <summary>
        /// Set only by the cloud restore paths; Form1_FormClosed reads it once the form has closed.
        /// </summary>
        bool copy_to_workingdir = false;  // Form이 닫힌 다음에 작업폴더로 복사 여부(웹자료 복원시)

        // 웹에 저장된 정보
        string g_server = "", aban = "";
        /// <summary>
        /// Replaced each time start_web_load_thread runs (on Load and after a cloud backup), so it
        /// refers only to the most recent lookup thread.
        /// </summary>
        Thread webthread;
        /// <summary>
        /// Cloud paths for the manual and automatic backups, built by the lookup thread as g_server
        /// + "b_" + aban, with "_a" added for the automatic one. do_working_threadwork reads them
        /// on the UI thread to check whether the files exist.
        /// </summary>
        string webbackupfile = "", webbackupfile_auto = "";

        /// <summary>
        /// The call order matters: set_userdir must run before the two list loaders, because they
        /// read userdir. load_picture_image fills g_server and aban, which the lookup thread
        /// started from Form1_Load depends on.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            // The icon, the images and the ini are all opened by relative path, so the process's
            // current directory must be the program folder.
            this.Icon = new Icon("smico6.i");

            set_userdir();             // 사용자 폴더 설정
            load_picture_image();
            load_backdb();
            load_backdb_auto();
        }

        /// <summary>
        /// Skips InitializeComponent and all setup, so userdir stays "" and the controls stay null.
        /// backup_db handles this by calling set_userdir itself when userdir is empty.
        /// </summary>
        public Form1(int anyok)
        {

        }

        // --------------------------------------------------
        //   백업된 자료 가져오기
        // --------------------------------------------------
        void load_backdb()
        {
            // Only the top level of the backup folder is searched, and only for the manual-backup
            // extension.
            string[] filenames = Directory.GetFiles(userdir, "*.smbd");
            List<string> backnames = new List<string>();
            foreach (string afile in filenames)
            {
                // Only the bare file name is kept. Restore and delete rebuild the full path from
                // userdir, so the list never holds directory parts.
                string onlyname = Path.GetFileName(afile);
                backnames.Add(onlyname);
            }

            // Directory.GetFiles returns no set order, so the names are sorted first and then
            // reversed: newest first.
            backnames.Sort();
            backnames.Reverse();

            listView1.Items.Clear();
            // Column 0 holds the file name at zero width, hidden from view. Restore and delete
            // read it back through SelectedItems[0].Text.
            for (int i = 0; i < backnames.Count; i++)
            {
                // For "2019_02_28_13_05_09.smbd", the text before the first '.' splits into 2019,
                // 02, 28, 13, 05, 09 and is shown as year, month, day, hour, minute, second. A
                // comment suffix becomes a seventh part and is ignored. A name with fewer than six
                // parts makes the indexing throw.
                string[] dd = backnames[i].Split('.')[0].Split('_');
                ListViewItem item = new ListViewItem(new string[] { 
                        backnames[i],
                        dd[0] + "년 " +  dd[1] + "월 " +  dd[2] + "일 " +  dd[3] + "시 " +  dd[4] + "분 " +  dd[5] + "초" });
                listView1.Items.Add(item);
            }
        }

        // ----------------------------------------------
        //   자동 백업된 자료 가져오기
        // ----------------------------------------------
        void load_backdb_auto()
        {
            // Does the same as load_backdb, but for automatic archives (*.asmbd) and the lower
            // list.
            string[] filenames = Directory.GetFiles(userdir, "*.asmbd");
            List<string> backnames = new List<string>();
            foreach (string afile in filenames)
            {
                string onlyname = Path.GetFileName(afile);
                backnames.Add(onlyname);
            }

            // Puts the newest first, as in load_backdb.
            backnames.Sort();
            backnames.Reverse();

            listView2.Items.Clear();
            for (int i = 0; i < backnames.Count; i++)
            {
                string[] dd = backnames[i].Split('.')[0].Split('_');
                ListViewItem item = new ListViewItem(new string[] { 
                        backnames[i],
                        dd[0] + "년 " +  dd[1] + "월 " +  dd[2] + "일 " +  dd[3] + "시 " +  dd[4] + "분 " +  dd[5] + "초" });
                listView2.Items.Add(item);
            }
        }

        // -------------------------------------------
        //   그림 파일 가져오기
        // -------------------------------------------
        void load_picture_image()
        {
            // The image files have no extension. Image.FromFile works out the format from the
            // file's contents.
            this.pictureBox1.Image = Image.FromFile(@"./imag/computer1");
            this.pictureBox2.Image = Image.FromFile(@"./imag/web_globel1");

            // 웹 자료 서버 경로명
            g_server = "ban/" + IniControl.getIni(@"./usd.ini", "login", "ayear") + "/";
            // Both the class value and the school-year server prefix are kept in fields, because
            // the lookup thread uses them later.
            aban = IniControl.getIni(@"./usd.ini", "login", "aban");

            button_cloudbackup.Image = Image.FromFile(@"./imag/web_up_arrow3");
            button_cloudbokgu.Image = Image.FromFile(@"./imag/web_down_arrow3");
        }

        // -----------------------------------------------------------
        //   사용자 백업 폴더 설정 하기
        // -----------------------------------------------------------
        void set_userdir()
        {
            // The "user" key names the working data folder (userdirr), relative to the current
            // directory. Backups of it go to backup_db/<user> (userdir).
            userdirr = IniControl.getIni(@"./usd.ini", "login", "user");
            userdir = @"backup_db/" + userdirr;
            if (!Directory.Exists(userdir))
            {
                // CreateDirectory makes any missing parent folders too, so backup_db does not need
                // to exist beforehand.
                Directory.CreateDirectory(userdir);
            }
        }

        // ----------------------------------------------------------------
        //   db 백업 저장 명령
        // ----------------------------------------------------------------
        private void button_mycombackup_Click(object sender, EventArgs e)
        {
            // Cursor.Current lasts only while this handler blocks the UI thread, which spans the
            // zip and the list reload.
            Cursor.Current = Cursors.WaitCursor;  // 대기 상태

            backup_db();

            // Reloads the list so the new archive appears at the top.
            this.load_backdb();

            Cursor.Current = Cursors.Default;  // 원상 복귀
        }

        /// <summary>
        /// Makes a manual backup and shows the result popup. This overload and the next one fill in
        /// default arguments and pass the call down.
        /// </summary>
        public void backup_db()
        {
            backup_db(true);
        }

        // --------------------------------------------------
        //   자료 백업하가
        // --------------------------------------------------
        public void backup_db(bool showmessage)
        {
            backup_db(showmessage, "");
        }

        /// <summary>
        /// Keeps at most 365 manual archives, deleting the oldest to make room, then zips the files
        /// in the working folder into backup_db/&lt;user&gt;/&lt;timestamp&gt;[_comment].smbd. The
        /// popup is shown only when showmessage is true. The cloud-restore handlers call it with
        /// false to save a safety copy before they overwrite data.
        /// </summary>
        public void backup_db(bool showmessage, string savecomment)
        {
            // Needed when the form was built with the parameterless-setup constructor, where
            // userdir is still empty.
            if (userdir == "") { set_userdir(); }

            // 기존 생성된 백업file 개수
            int max_backupdb_count = 365;

            string[] filenames = Directory.GetFiles(userdir, "*.smbd");
            // 기존 백업파일이 개별 설정 보다 많으면 오래된 파일 몇개 삭제
            if (filenames.Length >= max_backupdb_count)
            {
                List<string> backnames = new List<string>();
                foreach (string afile in filenames)
                {
                    string onlyname = Path.GetFileName(afile);
                    backnames.Add(onlyname);
                }

                backnames.Sort();
                // With exactly 365 archives present, cnt = 365 - 365 + 1 = 1: the oldest is
                // deleted, and after the new one is added the count is 365 again. With 370
                // present, 6 are deleted.
                int cnt = (filenames.Length - max_backupdb_count) + 1;  // 1개를 추가하기 때문에 
                for (int i = 0; i < cnt; i++)
                {
                    // Index 0 is the oldest after the ascending sort, so the loop removes the
                    // oldest first.
                    File.Delete(userdir + @"/" + backnames[i]);
                }
            }

            // 자료백업
            DateTime t = DateTime.Now;
            // two_out pads every field to two digits. This keeps file names the same length, so
            // their string order matches time order. Two backups in the same second would get the
            // same name.
            string dbname = t.Year + "_" + two_out(t.Month) + "_" + two_out(t.Day) + "_" + two_out(t.Hour) + "_" + two_out(t.Minute) + "_" + two_out(t.Second) + ".smbd";
            if (savecomment != "")
            {
                dbname = t.Year + "_" + two_out(t.Month) + "_" + two_out(t.Day) + "_" + two_out(t.Hour) + "_" + two_out(t.Minute) + "_" + two_out(t.Second) + "_" + savecomment + ".smbd";
            }

            // Runs before the folder is listed below, so the archive holds whatever userdirr
            // contains after this call.
            new dravalio.schoolmaster.arrange_ending.Form1(1, userdirr).copy_userdir();
            // GetFiles on a relative path returns paths that are also relative, such as
            // "<user>\file", and does not include subfolders.
            string[] zipfiles_ = Directory.GetFiles(userdirr);

            string yourdir = Directory.GetCurrentDirectory() + @"/";
            for (int i = 0; i < zipfiles_.Length; i++)
            {
                // Adds the current directory in front of each entry, making an absolute path for
                // the zip call.
                zipfiles_[i] = yourdir + zipfiles_[i];
            }

            kju_zip_class.kju_zip kz = new kju_zip_class.kju_zip();
            // zip_files reports success as a bool. Only that bool decides which popup is shown;
            // nothing else changes on failure.
            if (kz.zip_files(zipfiles_, userdir + @"/" + dbname))
            {
                if (showmessage)
                {
                    this.show_popup_message("데이터를 백업하였습니다.", kjuclass.Form1.image_selection.check1_48);
                }
            }
            else
            {
                if (showmessage)
                {
                    this.show_popup_message("데이터를 백업하는데 실패했습니다.", kjuclass.Form1.image_selection.X_48);
                }
            }
        }

        /// <summary>
        /// Uses the "user" key from ./usd.ini as the data folder and passes it to the overload that
        /// takes a folder.
        /// </summary>
        public void backup_db_auto()
        {
            backup_db_auto(IniControl.getIni(@"./usd.ini", "login", "user"));
        }

        // ----------------------------------------------
        //   자동으로 백업을 하는 db자료
        // ----------------------------------------------
        public void backup_db_auto(string user_dir)
        {
            // Builds the same backup_db/<user> folder that set_userdir sets up, but without
            // touching the userdir field. This lets it run on an instance that was never set up.
            string wakeupdir = @"backup_db/" + user_dir;  // backup_db\담임자id\...

            if (!Directory.Exists(wakeupdir))
            {
                Directory.CreateDirectory(wakeupdir);
            }

            DateTime t = DateTime.Now;  // 자료백업
            // The .asmbd extension keeps automatic archives apart from manual ones in the same
            // folder.
            string dbname = t.Year + "_" + two_out(t.Month) + "_" + two_out(t.Day) + "_" + two_out(t.Hour) + "_" + two_out(t.Minute) + "_" + two_out(t.Second) + ".asmbd";

            // 기존 생성된 백업file 개수
            int max_backupdb_count = 365;
            // If the "maxbdb" setting is missing or not a number, int.Parse throws, and the
            // default of 365 is kept.
            try { max_backupdb_count = int.Parse(IniControl.getIni(@"./usd.ini", "webupdown", "maxbdb")); } catch { } // 설정 저장 개수를 추출하고, 오류이면 말고

            List<string> daynames = new List<string>();
            // The 10-character date prefix, for example "2019_02_28", compared against the start
            // of each archive name.
            string today_date_10 = t.Year + "_" + two_out(t.Month) + "_" + two_out(t.Day);
            string[] filenames = Directory.GetFiles(wakeupdir, "*.asmbd");          
            List<string> backnames = new List<string>(filenames);
            backnames.Sort();
            backnames.Reverse();     // 최신 날짜 것 먼저

            bool havethedate = false;
            foreach (string af in backnames)
            {
                // Throws if a name is shorter than 10 characters, because Substring needs at least
                // that many.
                string a10 = Path.GetFileName(af).Substring(0, 10);  // "10" 길이에는 "2019_02_28"만 들어가 있다.

                // Files dated today are skipped in this pass and are left as they are, however
                // many there are.
                if (today_date_10 != a10)  // 2019.2월 추가. 자동으로 백업된 자료 중에서 오늘것 가장 나중 것만 남겨둔다.
                {
                    // The list runs newest first, so the first file kept for each earlier day is
                    // that day's latest. Every later match on the same date is an older copy from
                    // that day and is deleted.
                    if (daynames.Contains(a10)) // 무조건 중복 db라면 삭제
                    {
                        File.Delete(af);
                        havethedate = true;
                    }
                    else
                    {
                        // After a duplicate has been deleted, the loop stops at the next new date.
                        // Example: with today 03_02 and files 03_01 ×2 and 02_28 ×3, one 03_01
                        // file is deleted and then the loop stops, leaving 02_28 untouched in this
                        // call.
                        if (havethedate) { break; }
                        else { daynames.Add(a10); }
                    } // 요일만 담기
                }
            }

            // ----------------------------------------------------------
            // 최대 개수가 넘으면 오래된 날짜의 db 삭제
            // ----------------------------------------------------------
            filenames = Directory.GetFiles(wakeupdir, "*.asmbd");
            // 기존 백업파일이 개별 설정 보다 많으면 오래된 파일 몇개 삭제
            if (filenames.Length >= max_backupdb_count)
            {
                List<string> backnames2 = new List<string>();
                foreach (string afile in filenames)
                {
                    string onlyname = Path.GetFileName(afile);
                    backnames2.Add(onlyname);
                }

                backnames2.Sort();
                // Works as in backup_db: removes enough of the oldest archives that adding one
                // more brings the count to max_backupdb_count.
                int cnt = (filenames.Length - max_backupdb_count) + 1;  // 1개를 추가하기 때문에 
                for (int i = 0; i < cnt; i++)
                {
                    File.Delete(wakeupdir + @"/" + backnames2[i]);
                }
            }

            // ============================================
            // 자료를 zip으로 백업
            // ============================================
            string[] zipfiles_ = Directory.GetFiles(user_dir);

            string yourdir = Directory.GetCurrentDirectory() + @"/";
            for (int i = 0; i < zipfiles_.Length; i++)
            {
                zipfiles_[i] = yourdir + zipfiles_[i];
            }

            kju_zip_class.kju_zip kz = new kju_zip_class.kju_zip();
            kz.zip_files(zipfiles_, wakeupdir + @"/" + dbname);
        }

        // ----------------------------------------------
        //   자동등록 백업 이전 버전
        // ----------------------------------------------
        public void backup_db_auto_old(string user_dir)
        {
            // Makes the daily automatic backup, deleting at most one file that shares today's date
            // before it zips.
            string wakeupdir = @"backup_db/" + user_dir;  // backup_db\담임자id\...
            if (!Directory.Exists(wakeupdir))
            {
                Directory.CreateDirectory(wakeupdir);
            }

            // 자료백업
            DateTime t = DateTime.Now;
            string dbname = t.Year + "_" + two_out(t.Month) + "_" + two_out(t.Day) + "_" + two_out(t.Hour) + "_" + two_out(t.Minute) + "_" + two_out(t.Second) + ".asmbd";

            // 기존 생성된 백업file 개수
            int max_backupdb_count = 365;

            string[] filenames = Directory.GetFiles(wakeupdir, "*.asmbd");

            // 같은 날짜파일 찾아서 지워주기
            foreach (string afile in filenames)
            {
                string exist_filename = Path.GetFileName(afile);
                // Rebuilt on each pass through the loop. Only its first 10 characters, the date,
                // are compared.
                string today_filename = t.Year + "_" + two_out(t.Month) + "_" + two_out(t.Day) + "_" + two_out(t.Hour) + "_" + two_out(t.Minute) + "_" + two_out(t.Second) + ".asmbd";
                if (today_filename.Substring(0, 10) == exist_filename.Substring(0, 10)) // 년 월 일만 비교해서 
                {
                    // Only the first file with a matching date is deleted. The break ends the
                    // search, and the folder is listed again so that the count check below sees
                    // the smaller set.
                    File.Delete(afile);  // 같은 날짜 지우기
                    filenames = Directory.GetFiles(wakeupdir, "*.asmbd");
                    break;
                }
            }

            // Applies the same limit of 365 as the newer method, but the setting in the ini is not
            // read here.
            if (filenames.Length >= max_backupdb_count)
            {
                List<string> backnames = new List<string>();
                foreach (string afile in filenames)
                {
                    string onlyname = Path.GetFileName(afile);
                    backnames.Add(onlyname);
                }

                backnames.Sort();
                int cnt = (filenames.Length - max_backupdb_count) + 1;  // 1개를 추가하기 때문에 
                for (int i = 0; i < cnt; i++)
                {
                    File.Delete(wakeupdir + @"/" + backnames[i]);
                }
            }

            // ============================================
            // 자료를 zip으로 백업
            // ============================================
            string[] zipfiles_ = Directory.GetFiles(user_dir);

            string yourdir = Directory.GetCurrentDirectory() + @"/";
            for (int i = 0; i < zipfiles_.Length; i++)
            {
                zipfiles_[i] = yourdir + zipfiles_[i];
            }

            kju_zip_class.kju_zip kz = new kju_zip_class.kju_zip();
            kz.zip_files(zipfiles_, wakeupdir + @"/" + dbname);
        }

        // ----------------------------------------------
        //  한 자리수를 두자리수로 바꿔주기 
        // ----------------------------------------------
        string two_out(int num)
        {
            // Pads 0–9 to "00"–"09" and returns larger values unchanged. For example, 7 becomes
            // "07" and 12 stays "12".
            string row = num.ToString();

            if (row.Length > 1) { return row; }

            row = "0" + row;  // "1"은 "01" "2"는 "02"로 변경

            return row;
        }

        // ---------------------------------------------------------
        //    명렬표 리스트에서 오른쪽 버튼 누를 때 메뉴 뜨게 하기
        // ---------------------------------------------------------
        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
            // The menu appears only when an item is selected, so the restore and delete handlers
            // can safely read SelectedItems[0].
            if (listView1.SelectedItems.Count == 0) { return; }
            // The point is relative to listView1. It is the cursor position moved 15 px upward.
            Point dd = new Point(e.X, e.Y - 15);
            this.contextMenuStrip1.Show(listView1, dd);
        }

        // --------------------------------------------------------
        //  db 복원 
        // --------------------------------------------------------
        private void 복원ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mycom_db_bokwon(false);
        }

        /// <summary>
        /// Unpacks the selected archive into a fresh ./bin folder, keeps the login values in the
        /// user folder's usd.ini in line with the root ini, then opens pop_selectdb on that folder.
        /// Once the dialog closes it sets DialogResult to OK. When autobackup is true the name
        /// comes from the automatic list; otherwise it comes from the manual list. Both are read
        /// from userdir.
        /// </summary>
        private void mycom_db_bokwon(bool autobackup)
        {
            Cursor.Current = Cursors.WaitCursor;  // 대기 상태

            string ajiyuk = IniControl.getIni(@"./usd.ini", "login", "jiyuk");
            string ahak = IniControl.getIni(@"./usd.ini", "login", "ahak");
            // This local hides the field of the same name for the rest of the method.
            string aban = IniControl.getIni(@"./usd.ini", "login", "aban");
            string acurr = IniControl.getIni(@"./usd.ini", "login", "aname");
            string adir = IniControl.getIni(@"./usd.ini", "login", "user");

            // db 가져오기
            string dbname = "";
            if (autobackup) { dbname = listView2.SelectedItems[0].Text; }  // 자동 백업 폴더인 경우
            else { dbname = listView1.SelectedItems[0].Text; }

            // 해당 db을 임시폴더에 먼저 보관
            string tmpfolder = @"./bin";
            if (Directory.Exists(tmpfolder))
            {
                // ./bin is deleted with everything in it and created again, so pop_selectdb sees
                // only the contents of the archive just unpacked.
                Directory.Delete(tmpfolder, true);          // true이면 하위 폴더와 파일까지 모두 자동 삭제  
            }
            Directory.CreateDirectory(tmpfolder);
            // This is the live user folder, not the temporary one, so the ini rewrite below acts
            // on the working data.
            string copyto_userdir = @"./" + adir + @"/";

            kju_zip_class.kju_zip kz = new kju_zip_class.kju_zip();
            // On failure only an error popup is shown. ./bin is left empty, and no ini is changed.
            if (kz.unzip_files(userdir + @"/" + dbname, tmpfolder))
            {
                // 백업할 지도 체크하기
                if (IniControl.getIni(copyto_userdir + "usd.ini", "login", "aname") != acurr ||
                    IniControl.getIni(@"./usd.ini", "login", "user") != adir)
                {
                    // periodini 값을 reset
                    IniControl.setIni(copyto_userdir + "usd.ini", "login", "jiyuk", ajiyuk);
                    // All five login keys are copied over when the stored name in the user folder
                    // differs from the root one.
                    IniControl.setIni(copyto_userdir + "usd.ini", "login", "ahak", ahak);
                    IniControl.setIni(copyto_userdir + "usd.ini", "login", "aban", aban);
                    IniControl.setIni(copyto_userdir + "usd.ini", "login", "aname", acurr);
                    IniControl.setIni(copyto_userdir + "usd.ini", "login", "user", adir);                     // 사람 바뀜 반 확인
                }

                bool yesadmindb = false;
                // Administrator mode is chosen only when the class value read from the ini is
                // exactly this fixed string.
                if (aban == "교육과정담당자") { yesadmindb = true; }
                dravalio.schoolmaster.db_out_in.pop_selectdb selectdb = new dravalio.schoolmaster.db_out_in.pop_selectdb(tmpfolder, this.Location, this.Size);
                selectdb.Isadmin_db = yesadmindb;
                selectdb.Notsame_year = false;
                // The flags are set before ShowDialog, because pop_selectdb reads them while it
                // runs.
                selectdb.Different_user = false; // 사람 다름 반 확인. 설정을 안해주면 무조건 다름으로 나와 버림 
                selectdb.Userdir = userdirr;
                selectdb.ShowDialog();

                // When this form was opened with ShowDialog, setting DialogResult closes it and
                // returns OK to the caller.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                show_popup_message("백업데이터를 복원하는데 실패했습니다.", kjuclass.Form1.image_selection.X_48);
            }

            Cursor.Current = Cursors.Default;  // 원상 복귀
        }

        // ==========================================================
        //  백업된 db를 삭제하시 
        // ==========================================================
        private void 삭제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Turns the selected file name into a readable date for the question, split the same
            // way as in load_backdb.
            string[] yore = listView1.SelectedItems[0].Text.Split('.')[0].Split('_');
            string viewyore = yore[0] + "년 " + yore[1] + "월" + yore[2] + "일 " + yore[3] + "시" + yore[4] + "분" + yore[5] + "초";
            
            kjuclass.Form1 popup = new kjuclass.Form1(2, true, viewyore + "에 백업된 데이터를 삭제하시겠습니까?  ",
                              "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Community);
            popup.kju_margin_x = 20;
            popup.kju_image_view = true;
            popup.kju_image_size = new Size(40, 40);
            popup.kju_image = kjuclass.Form1.image_selection.check1_48;
            popup.kju_Parent_location = this.Location;
            popup.kju_Parent_size = this.Size;
            popup.kju_X_move = -10;
            DialogResult dr = popup.ShowDialog();
            // The file is deleted and the list reloaded only after Yes. The other answers just
            // close the popup.
            if (dr == DialogResult.Yes)
            {
                // The path is rebuilt from userdir and the hidden file-name column.
                File.Delete(userdir + @"/" + listView1.SelectedItems[0].Text);
                this.load_backdb();
            }
            popup.Dispose();
        }

        // ----------------------------------
        //   팝업 메시지 
        // ----------------------------------
        private void linkLabel1_Click(object sender, EventArgs e)
        {
            // Converts the cursor's screen position to a point near it relative to this form,
            // moved 4 px right and 30 px up, to place contextMenuStrip2.
            Point xd = new Point(MousePosition.X - Location.X + 4, MousePosition.Y - Location.Y - 30);
            contextMenuStrip2.Show(this, xd);
        }

        /// <summary>
        /// Shows a modal popup with the given icon, placed relative to this form, and disposes of
        /// it once it closes.
        /// </summary>
        private void show_popup_message(string message, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 popup = new kjuclass.Form1(1, true, message, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.Community);
            popup.kju_margin_x = 20;
            popup.kju_image_view = true;
            popup.kju_image_size = new System.Drawing.Size(40, 40);
            popup.kju_image = icon;
            popup.kju_Parent_location = this.Location;
            popup.kju_Parent_size = this.Size;
            popup.kju_X_move = -10;
            popup.ShowDialog();
            popup.Dispose();
        }

        // ==============================================================
        //  자동으로 백업된 db 삭제, 복원
        // ==============================================================
        private void listView2_MouseUp(object sender, MouseEventArgs e)
        {
            // Works like listView1_MouseUp, but opens the menu for the automatic-backup list.
            if (listView2.SelectedItems.Count == 0) { return; }
            Point dd = new Point(e.X, e.Y - 15);
            this.contextMenuStrip3.Show(listView2, dd);
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The same restore path as the manual list, reading the name from listView2.
            mycom_db_bokwon(true);
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // The prompt date is built the same way as in the manual delete handler.
            string[] yore = listView2.SelectedItems[0].Text.Split('.')[0].Split('_');
            string viewyore = yore[0] + "년 " + yore[1] + "월" + yore[2] + "일 " + yore[3] + "시" + yore[4] + "분" + yore[5] + "초";

            kjuclass.Form1 popup = new kjuclass.Form1(2, true, viewyore + "에 자동 백업된 데이터를 삭제하시겠습니까?  ",
                              "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Community);
            popup.kju_margin_x = 20;
            popup.kju_image_view = true;
            popup.kju_image_size = new Size(40, 40);
            popup.kju_image = kjuclass.Form1.image_selection.check1_48;
            popup.kju_Parent_location = this.Location;
            popup.kju_Parent_size = this.Size;
            popup.kju_X_move = -10;
            DialogResult dr = popup.ShowDialog();
            if (dr == DialogResult.Yes)
            {
                // Automatic archives are deleted from userdir as well, which is the folder
                // load_backdb_auto lists.
                File.Delete(userdir + @"/" + listView2.SelectedItems[0].Text);
                this.load_backdb_auto();
            }
            popup.Dispose();
        }

        // -----------------------------------------------
        // 폼 모양 로드될 때
        // -----------------------------------------------
        private void Form1_Load(object sender, EventArgs e)
        {
            // The two labels for direct cloud backups start empty. They get text only if the
            // lookup thread finds matching files.
            linkLabel_backup1.Text = linkLabel_backup2.Text = "";

            // When this check is true, the cloud buttons and status links are turned off and no
            // lookup thread starts, so every cloud label keeps its designer text.
            if (smhamsu.Class1.reg_user_not())
            {
                this.button_cloudbackup.Enabled = this.button_cloudbokgu.Enabled = this.linkLabel1.Enabled = false;
                this.linkLabel1.Visible = linkLabel2.Visible = false;
            }
            else
            {
                this.start_web_load_thread();
            }
        }

        // ==================================================
        // 폼 닫혀질 때
        // ==================================================
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after the form has closed. The cloud restore paths set the flag, and the copy
            // into the working directory then happens here through db_out_in.Form1.
            if (copy_to_workingdir)
            {
                dravalio.schoolmaster.db_out_in.Form1 dbinout = new dravalio.schoolmaster.db_out_in.Form1(1);
                dbinout.copydb_fromuser_toworkdir();
                dbinout.Dispose();
            }
        }

        //반 웹자료 가져오기=====================================================================

        private void start_web_load_thread()
        {
            // IsBackground lets the process exit even if a slow web call is still running when the
            // program closes.
            webthread = new Thread(loadweb_setlabel);
            webthread.IsBackground = true;
            webthread.Start();
        }

        // 비동기 프로그래밍 콜백 => invoke는 thread를 delegate로 작동시킴
        public delegate void event_webthred(string msg);
        /// <summary>
        /// Runs on the worker thread and must not touch controls. It packs both backup-time answers
        /// and the list of matching cloud file names into a single string, then hands it to
        /// do_working_threadwork on the UI thread.
        /// </summary>
        private void loadweb_setlabel()
        {
            web_hamsu.Form1 web = new web_hamsu.Form1(1);
            webbackupfile = this.g_server + "b_" + aban;
            string act1 = web.get_web_textfile_timeonly_noform(webbackupfile, false);

            // "#0", the marker itself, or any reply longer than 30 characters is turned into the
            // marker, which the UI side treats as "no time available".
            if (act1 == "#0" || act1 == "ロ" || act1.Length > 30)
                act1 = "ロ";

            webbackupfile_auto = this.g_server + "b_" + aban + "_a";
            string act2 = web.get_web_textfile_timeonly_noform(webbackupfile_auto, false);

            if (act2 == "#0" || act2 == "ロ" || act2.Length > 30)
                act2 = "ロ";

            // -------------------------------------------
            // 클라우드에 직접 백업한 자료들 가져오기 
            // -------------------------------------------
            string ayear = IniControl.getIni(@"./usd.ini", "login", "ayear");
            string webpath = "ban/" + ayear + "/";
            // Falls back to the ini if the field is still empty. The field is filled in
            // load_picture_image in the normal constructor.
            if (aban == "") { aban = IniControl.getIni(@"./usd.ini", "login", "aban"); }
            string thebackupfilename = "ba_" + aban + "_";
            List<string> filenames = web.load_filename_from_web_noform(webpath);
            string backupfiles = "";
            foreach (string afile in filenames)
            {
                // Keeps only cloud files whose names contain "ba_<class>_". Each one is followed
                // by a separator character, including the last.
                if (afile.Contains(thebackupfilename))
                    backupfiles += afile + "コ";  // 구분
            }
            backupfiles.TrimEnd('コ');

            web.Dispose();

            // 비동기 프로그래밍=> 백그라운드 작업 넘어오면, 그 백그라운드 값을 delegate로 넘김
            event_webthred ie = new event_webthred(do_working_threadwork);
            try
            {
                // Invoke blocks this thread until do_working_threadwork has finished on the UI
                // thread. The three parts are joined with a separator that does not appear inside
                // any of them.
                this.Invoke(ie, new object[] { act1.Trim() + "レ" + act2.Trim() + "レ" + backupfiles });
            }
            catch (InvalidOperationException)
            {
                // 결과가 오기 전에 닫힌 폼: 고칠 label이 없음
            }
        }

        // delegate is using invoke 
        private void do_working_threadwork(string msg)
        {
            // Runs on the UI thread. Any exception, such as a message with fewer than three parts,
            // falls to the catch, which shows the failure text on both status links and clears
            // both backup links.
            try
            {
                // ----------------------------
                //  전달받은 메시지 조각내기
                // ----------------------------
                string[] filename_travel = msg.Split('レ');
                string connect_timefile1 = filename_travel[0];
                string connect_timefile2 = filename_travel[1];
                string conne = filename_travel[2];

                // Checks the whole message. When the marker appears anywhere, each time value is
                // looked at separately below.
                if (msg.Contains("ロ"))
                {
                    web_hamsu.Form1 web_internet = new web_hamsu.Form1(1);
                    if (connect_timefile1 == "ロ" || connect_timefile1.Length > 30)
                    {
                        // A marker for a file that exists means the time could not be read, so it
                        // is shown as a connection failure. No file means there is no backup.
                        if (web_internet.file_exist(webbackupfile))
                        {
                            linkLabel1.Text = "클라우드 연결 실패!";
                        }
                        else
                        {
                            linkLabel1.Text = "백업된 파일 없음.";
                        }
                    }
                    else
                    {
                        linkLabel1.Text = connect_timefile1;
                    }

                    if (connect_timefile2 == "ロ" || connect_timefile2.Length > 30)
                    {
                        if (web_internet.file_exist(webbackupfile_auto))
                        {
                            linkLabel2.Text = "클라우드 연결 실패!";
                        }
                        else
                        {
                            linkLabel2.Text = "자동 백업된 파일 없음.";
                        }
                    }
                    else
                    {
                        linkLabel2.Text = connect_timefile2;
                    }
                    web_internet.Dispose();
                }
                else
                {
                    // Both times came back as usable text and are shown as they are.
                    linkLabel1.Text = connect_timefile1;
                    linkLabel2.Text = connect_timefile2;
                }


                // ------------------------
                // 직접 백업한 자료 확인
                // ------------------------
                if (conne != "")
                {
                    // 백업한 파일 만들기
                    smhamsu.Class1 kjui = new smhamsu.Class1();
                    List<string> lf = new List<string>(conne.Split('コ'));
                    // Sorting in descending order puts the newest first, as the comment says,
                    // assuming the third field sorts in time order as text.
                    lf.Sort();
                    lf.Reverse();  // 내림차순(최근 파일이 앞의 파일)으로 정렬
                    for (int j = 0; j < lf.Count; j++)
                    {
                        string[] confile = lf[j].Split('_');
                        // Only names that split into exactly three parts, such as
                        // "ba_<class>_<time>", are used. The empty entry after the trailing
                        // separator, or a class value containing '_', gives a different count and
                        // is skipped.
                        if (confile.Length == 3)
                        {
                            string viewfile_time = confile[2];
                            // j counts every entry, including skipped ones, so the labels are
                            // filled only when the first or second entry in the sorted list has
                            // three parts.
                            if (j == 0)
                            {
                                // Tag holds the full cloud file name, which
                                // linkLabel_backup1_LinkClicked passes on to the restore.
                                this.linkLabel_backup1.Tag = lf[j];
                                this.linkLabel_backup1.Text = kjui.conv_time_from_num3(viewfile_time, false);
                            }
                            else if (j == 1)
                            {
                                this.linkLabel_backup2.Tag = lf[j];
                                this.linkLabel_backup2.Text = kjui.conv_time_from_num3(viewfile_time, false);
                            }
                        }
                    }
                }
            }
            catch
            {
                linkLabel1.Text = "클라우드 연결 실패!";
                linkLabel2.Text = "클라우드 연결 실패!";
                this.linkLabel_backup1.Text = "";
                this.linkLabel_backup2.Text = "";
            }
        }

        // -----------------------------------------------
        //  웹에 저장된 가장 최신 자료 불러오기
        // -----------------------------------------------
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // lock 걸려있는지 확인=====================================
            smhamsu.Class1 class111 = new smhamsu.Class1();
            // The handler stops at once unless loginuserok returns true.
            bool locked = false;
            locked = class111.loginuserok();
            if (!locked) return;


            // 클라우드 연결 중에는 누를 수 없음           
            if (linkLabel1.Text.Contains("-"))
            {
                string question = linkLabel1.Text + " 에 저장한 자료를 불러오겠습니까?";
                kjuclass.Form1 popup = new kjuclass.Form1(2, true, question, "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Community);
                popup.kju_margin_x = 20;
                popup.kju_image_view = true;
                popup.kju_image_size = new System.Drawing.Size(40, 40);
                popup.kju_image = kjuclass.Form1.image_selection.check1_48;
                popup.kju_Parent_location = this.Location;
                popup.kju_Parent_size = this.Size;

                popup.kju_X_move = -10;
                DialogResult dd = popup.ShowDialog();
                // Any answer other than Yes disposes of the popup and returns without restoring.
                if (dd != DialogResult.Yes) { popup.Dispose(); return; }
                popup.Dispose();
            }
            else { return; }

            // Does the same as button_cloudbokgu_Click; this one is reached from
            // contextMenuStrip2.
            bokwon_cloud_db();
        }

        // -----------------------------------------------
        //  웹에 저장된 가장 최신 자료 불러오기 버튼 
        // -----------------------------------------------
        private void button_cloudbokgu_Click(object sender, EventArgs e)
        {
            // lock 걸려있는지 확인=====================================
            smhamsu.Class1 class111 = new smhamsu.Class1();
            bool locked = false;
            locked = class111.loginuserok();
            if (!locked) return;

            if (linkLabel1.Text.Contains("-"))
            {
                string question = linkLabel1.Text + " 에 저장한 자료를 불러오겠습니까?";
                kjuclass.Form1 popup = new kjuclass.Form1(2, true, question, "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Community);
                popup.kju_margin_x = 20;
                popup.kju_image_view = true;
                popup.kju_image_size = new System.Drawing.Size(40, 40);
                popup.kju_image = kjuclass.Form1.image_selection.check1_48;
                popup.kju_Parent_location = this.Location;
                popup.kju_Parent_size = this.Size;

                popup.kju_X_move = -10;
                DialogResult dd = popup.ShowDialog();
                if (dd != DialogResult.Yes) { popup.Dispose(); return; }
                popup.Dispose();
            }
            else { return; }

            bokwon_cloud_db();
        }

        /// <summary>
        /// Hands the restore of the manual cloud backup to db_out_in.Form1, then marks that the
        /// working directory should be refreshed and closes this form with OK.
        /// </summary>
        private void bokwon_cloud_db()
        {
            dravalio.schoolmaster.db_out_in.Form1 dbinout = new dravalio.schoolmaster.db_out_in.Form1(1, this.Location, this.Size);
            dbinout.load_cloudbackdb_copy_ornot(false);
            dbinout.Dispose();

            // Must be set before DialogResult closes the form, because Form1_FormClosed reads it.
            this.copy_to_workingdir = true;
            this.DialogResult = DialogResult.OK;
        }

        // -------------------------------------------------
        //  클라우드에 자료 백업
        // -------------------------------------------------
        private void button_cloudbackup_Click(object sender, EventArgs e)
        {
            // lock 걸려있는지 확인=====================================
            smhamsu.Class1 class111 = new smhamsu.Class1();
            bool locked = false;
            locked = class111.loginuserok();
            // Cloud backup needs a successful login check. Without it nothing is uploaded.
            if (!locked) return;

            Cursor.Current = Cursors.WaitCursor;  // 대기 상태

            // 웹에 백업시킬 작업디렉토리 설정

            new dravalio.schoolmaster.arrange_ending.Form1(1, userdirr).copy_userdir();

            dravalio.schoolmaster.db_out_in.Form1 dbinout = new dravalio.schoolmaster.db_out_in.Form1(1, this.Location, this.Size);
            // The upload happens inside db_out_in.Form1. This form refreshes only its labels
            // afterwards.
            dbinout.backupdb_cloud(true);
            dbinout.Dispose();

            // A new lookup thread rereads the cloud times, so the labels show the backup just
            // made.
            this.start_web_load_thread(); // 파일 리로드
        }

        // ------------------------------------------
        // 클라우드에 자동 저장된 자료 불러오기
        // ------------------------------------------
        private void button_autocloudbackup_Click(object sender, EventArgs e)
        {

            // lock 걸려있는지 확인=====================================
            smhamsu.Class1 class111 = new smhamsu.Class1();
            bool locked = false;
            locked = class111.loginuserok();
            if (!locked) return;


            // No '-' check is made here. Clicking works whatever text linkLabel2 shows at the
            // time.
            string question = linkLabel2.Text + " 에 저장된 자료를 불러오겠습니까?";
            kjuclass.Form1 popup = new kjuclass.Form1(2, true, question, "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Community);
            popup.kju_margin_x = 20;
            popup.kju_image_view = true;
            popup.kju_image_size = new System.Drawing.Size(40, 40);
            popup.kju_image = kjuclass.Form1.image_selection.check1_48;
            popup.kju_Parent_location = this.Location;
            popup.kju_Parent_size = this.Size;

            popup.kju_X_move = -10;
            DialogResult dd = popup.ShowDialog();
            if (dd != DialogResult.Yes) { popup.Dispose(); return; }
            popup.Dispose();

            Cursor.Current = Cursors.WaitCursor;  // 대기 상태

            // A silent local backup is saved first, so the data in place before the cloud restore
            // can still be brought back from the manual list.
            this.backup_db(false);

            this.load_backdb();

            Cursor.Current = Cursors.Default;  // 원상 복귀

            // ---------------------------
            // 불러오기
            // ---------------------------

            dravalio.schoolmaster.db_out_in.Form1 dbinout = new dravalio.schoolmaster.db_out_in.Form1(1, this.Location, this.Size);
            // Hands the restore of the automatic cloud backup to db_out_in.Form1. The flag and
            // DialogResult then work as in bokwon_cloud_db.
            dbinout.auto_load_cloudbackdb_copy_ornot(false);
            dbinout.Dispose();

            this.copy_to_workingdir = true;
            this.DialogResult = DialogResult.OK;
        }

        // ---------------------------------------
        //  클라우드에 직접 백업했던 자료 불러오기
        // ---------------------------------------
        private void linkLabel_backup1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shared by both backup links; sender tells which one was clicked.
            LinkLabel label_ = (LinkLabel)sender;

            // Tag is read before the login check. It holds the full file name that
            // do_working_threadwork stored.
            string backup_label_tag = label_.Tag.ToString();

            // lock 걸려있는지 확인=====================================
            smhamsu.Class1 class111 = new smhamsu.Class1();
            bool locked = false;
            locked = class111.loginuserok();
            if (!locked) return;

            string question = label_.Text + " 에 작업했던 자료를 불러오겠습니까?";
            kjuclass.Form1 popup = new kjuclass.Form1(2, true, question, "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Community);
            popup.kju_margin_x = 20;
            popup.kju_image_view = true;
            popup.kju_image_size = new System.Drawing.Size(40, 40);
            popup.kju_image = kjuclass.Form1.image_selection.question_64;
            popup.kju_Parent_location = this.Location;
            popup.kju_Parent_size = this.Size;

            popup.kju_X_move = -10;
            DialogResult dd = popup.ShowDialog();
            if (dd != DialogResult.Yes) { popup.Dispose(); return; }
            popup.Dispose();

            Cursor.Current = Cursors.WaitCursor;  // 대기 상태

            // As in the auto-restore path, a silent local backup is saved before any cloud data is
            // loaded.
            this.backup_db(false);

            this.load_backdb();
            Cursor.Current = Cursors.Default;  // 원상 복귀

            dravalio.schoolmaster.db_out_in.Form1 dbinout = new dravalio.schoolmaster.db_out_in.Form1(1, this.Location, this.Size);
            // Passes the chosen file name, so this overload restores that particular backup rather
            // than the latest one.
            dbinout.load_cloudbackdb_copy_ornot(false, backup_label_tag);
            dbinout.Dispose();

            this.copy_to_workingdir = true;
            this.DialogResult = DialogResult.OK;
        }

        // --------------------------
        // 링크 커서
        // --------------------------
        private void linkLabel2_MouseEnter(object sender, EventArgs e)
        {
            // Shared by the three lower links. Gold marks the link under the mouse.
            LinkLabel link = (LinkLabel)sender;
            link.BackColor = System.Drawing.Color.Gold;
        }

        private void linkLabel2_MouseLeave(object sender, EventArgs e)
        {
            LinkLabel link = (LinkLabel)sender;
            // Lavender matches panel1's background, so the link looks as it did before the mouse
            // entered.
            link.BackColor = System.Drawing.Color.Lavender;
        }
    }
}
