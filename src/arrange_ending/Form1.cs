/*
 * Copies every *.db in the current working folder into the user folder given to the constructor,
 * replacing copies of the same name.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dravalio.schoolmaster.arrange_ending
{
    // ============================================================
    //   작업 자료를 사용자 폴더로 옮기기
    // ============================================================
    public class Form1 : Form
    {
        string userdir = "";

        public Form1(int anyok, string userdir)
        {
            this.userdir = userdir;
        }

        // --------------------------------------------------
        //   작업폴더의 *.db를 사용자 폴더에 복사 (덮어쓰기)
        // --------------------------------------------------
        public void copy_userdir()
        {
            // The target folder is created first, as File.Copy does not create it; an existing one
            // is kept.
            Directory.CreateDirectory(userdir);
            foreach (string afile in Directory.GetFiles(".", "*.db"))
            {
                File.Copy(afile, Path.Combine(userdir, Path.GetFileName(afile)), true);
            }
        }
    }
}
