/*
 * Shared helpers: a sign-in check against the user key in usd.ini that shows a refusal popup, and
 * a timestamp reformatter.
 */
using System;
using System.Globalization;
using inicls;

namespace smhamsu
{
    // ============================================================
    //   프로그램 공통 함수
    // ============================================================
    public class Class1
    {
        // --------------------------------------------------
        //   로그인한 사용자가 없는가
        // --------------------------------------------------
        public static bool reg_user_not()
        {
            // A missing file or key also counts as no user, since getIni returns "" for both.
            return IniControl.getIni("./usd.ini", "login", "user") == "";
        }

        // --------------------------------------------------
        //   로그인한 사용자만 쓰게 하기
        // --------------------------------------------------
        public bool loginuserok()
        {
            if (!reg_user_not()) { return true; }

            // No parent is set, so the popup centers on the screen; its single button returns OK.
            kjuclass.Form1 popup = new kjuclass.Form1(1, true, "로그인한 사용자만 사용할 수 있습니다.", "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.Community);
            popup.kju_margin_x = 20;
            popup.kju_image_view = true;
            popup.kju_image_size = new System.Drawing.Size(40, 40);
            popup.kju_image = kjuclass.Form1.image_selection.X_48;
            popup.ShowDialog();
            popup.Dispose();
            return false;
        }

        // --------------------------------------------------
        //   "yyyyMMddHHmmss" 숫자를 "yyyy-MM-dd HH:mm(:ss)"로
        // --------------------------------------------------
        public string conv_time_from_num3(string num, bool withsecond)
        {
            // Needs exactly 14 digits in this pattern; anything else throws FormatException. The
            // output keeps the same fields and drops seconds when withsecond is false.
            DateTime t = DateTime.ParseExact(num, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            return t.ToString(withsecond ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm");
        }
    }
}
