/*
 * Backs up the signed-in user's folder to the class cloud and loads it back, using the year, class
 * and user read from usd.ini at construction. Backup zips the folder's files, minus the evaluation
 * files, into a temp file and uploads it twice: once as the latest copy and once as a time-stamped
 * archive. Loading downloads a named zip, unpacks it over the user folder and, if asked, copies
 * its *.db into the working folder. Outcomes are shown in a one-button popup centered on the
 * parent window passed to the second constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using inicls;

namespace dravalio.schoolmaster.db_out_in
{
    // ============================================================
    //   클라우드에 db 자료 백업, 불러오기
    // ============================================================
    public class Form1 : Form
    {
        /// <summary>
        /// user also serves as the path of the user folder, relative to the working folder; all
        /// three are empty when usd.ini or the key is missing.
        /// </summary>
        string ayear = "", aban = "", user = "";
        Point parent_location;
        Size parent_size;

        // 정보 보안상 클라우드에 올리지 않는 평가 자료
        static readonly string[] not_to_cloud = { "교과의견.db", "지필평가.db", "단원평가.db" };

        public Form1(int anyok)
        {
            ayear = IniControl.getIni("./usd.ini", "login", "ayear");
            aban = IniControl.getIni("./usd.ini", "login", "aban");
            user = IniControl.getIni("./usd.ini", "login", "user");
        }

        /// <summary>
        /// Parent position and size only place the popups; with the first constructor they stay
        /// empty and popups center on the screen.
        /// </summary>
        public Form1(int anyok, Point parentLocation, Size parentSize) : this(anyok)
        {
            parent_location = parentLocation;
            parent_size = parentSize;
        }

        // --------------------------------------------------
        //   사용자 폴더 자료를 클라우드에 백업
        // --------------------------------------------------
        public void backupdb_cloud(bool showmessage)
        {
            List<string> files = new List<string>();
            foreach (string afile in Directory.GetFiles(user))
            {
                // Matching is by exact, case-sensitive file name; every other file in the folder,
                // of any extension, is uploaded.
                if (Array.IndexOf(not_to_cloud, Path.GetFileName(afile)) < 0) { files.Add(afile); }
            }

            string zipfile = Path.GetTempFileName();
            web_hamsu.Form1 web = new web_hamsu.Form1(1);
            string g_server = "ban/" + ayear + "/";
            // The && chain stops at the first failure: a failed zip uploads nothing and a failed
            // latest upload skips the archive. With aban "3-2" the uploads go to ban/<ayear>/b_3-2
            // and ban/<ayear>/ba_3-2_<yyyyMMddHHmmss>.
            bool ok = new kju_zip_class.kju_zip().zip_files(files.ToArray(), zipfile)
                      && web.upload_file_noform(zipfile, g_server + "b_" + aban)
                      && web.upload_file_noform(zipfile, g_server + "ba_" + aban + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
            web.Dispose();
            File.Delete(zipfile);

            if (showmessage)
            {
                if (ok) { show_popup_message("클라우드에 자료를 백업하였습니다.", kjuclass.Form1.image_selection.check1_48); }
                else { show_popup_message("클라우드에 자료를 백업하는데 실패했습니다.", kjuclass.Form1.image_selection.X_48); }
            }
        }

        // --------------------------------------------------
        //   클라우드 자료를 사용자 폴더로 불러오기
        // --------------------------------------------------
        public void load_cloudbackdb_copy_ornot(bool copy)
        {
            load_cloudbackdb_copy_ornot(copy, "b_" + aban);
        }

        /// <summary>
        /// The automatic backup sits beside the manual one with an "_a" suffix, e.g. b_3-2_a.
        /// </summary>
        public void auto_load_cloudbackdb_copy_ornot(bool copy)
        {
            load_cloudbackdb_copy_ornot(copy, "b_" + aban + "_a");
        }

        public void load_cloudbackdb_copy_ornot(bool copy, string filename)
        {
            string zipfile = Path.GetTempFileName();
            web_hamsu.Form1 web = new web_hamsu.Form1(1);
            Directory.CreateDirectory(user);
            // Unzipping overwrites same-named files in the user folder even when copy is false; a
            // failed download skips the unzip.
            bool ok = web.download_file_noform("ban/" + ayear + "/" + filename, zipfile)
                      && new kju_zip_class.kju_zip().unzip_files(zipfile, user);
            web.Dispose();
            File.Delete(zipfile);

            // Success shows no message; only failure shows a popup.
            if (!ok)
            {
                show_popup_message("클라우드 자료를 불러오는데 실패했습니다.", kjuclass.Form1.image_selection.X_48);
            }
            else if (copy)
            {
                copydb_fromuser_toworkdir();
            }
        }

        // --------------------------------------------------
        //   사용자 폴더의 *.db를 작업폴더로 복사 (덮어쓰기)
        // --------------------------------------------------
        public void copydb_fromuser_toworkdir()
        {
            foreach (string afile in Directory.GetFiles(user, "*.db"))
            {
                // A bare file name as target puts the copy in the current working folder,
                // replacing any file there.
                File.Copy(afile, Path.GetFileName(afile), true);
            }
        }

        private void show_popup_message(string message, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 popup = new kjuclass.Form1(1, true, message, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.Community);
            popup.kju_margin_x = 20;
            popup.kju_image_view = true;
            popup.kju_image_size = new Size(40, 40);
            popup.kju_image = icon;
            popup.kju_Parent_location = parent_location;
            popup.kju_Parent_size = parent_size;
            popup.kju_X_move = -10;
            popup.ShowDialog();
            popup.Dispose();
        }
    }
}
