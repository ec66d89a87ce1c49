using System;
using System.Windows.Forms;

namespace dravalio.schoolmaster.load_backupdb
{
    static class Program
    {
        // -----------------------------------------------
        //   백업, 복원 창 띄우기
        // -----------------------------------------------
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // 창은 DialogResult로 스스로 닫히므로 모달로 띄운다
            new Form1().ShowDialog();
        }
    }
}
