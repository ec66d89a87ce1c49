/*
 * Talks to the class cloud over HTTP, building each URL by appending a relative path to the server
 * address from usd.ini, so that address must end with '/'. Uploads use PUT, downloads and folder
 * listings GET, and time and existence checks a HEAD request with a ten-second timeout. Most
 * methods turn every failure into a plain result: "#0", an empty list or false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using inicls;

namespace dravalio.web_hamsu
{
    // ============================================================
    //   클래스 클라우드 서버와 주고받기
    //   주소는 usd.ini [webupdown] server
    // ============================================================
    public class Form1 : Form
    {
        string server = "";

        public Form1(int anyok)
        {
            server = IniControl.getIni("./usd.ini", "webupdown", "server");
        }

        // --------------------------------------------------
        //   파일이 바뀐 시각 "yyyy-MM-dd HH:mm", 못 읽으면 "#0"
        // --------------------------------------------------
        public string get_web_textfile_timeonly_noform(string path, bool showmessage)
        {
            try
            {
                using (HttpWebResponse res = head(path))
                {
                    // The using block disposes the response; LastModified is the server's
                    // Last-Modified time shown to the minute.
                    return res.LastModified.ToString("yyyy-MM-dd HH:mm");
                }
            }
            catch
            {
                if (showmessage)
                {
                    kjuclass.Form1 popup = new kjuclass.Form1(1, true, "클라우드 연결 실패!", "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.Community);
                    popup.kju_image_view = true;
                    popup.kju_image = kjuclass.Form1.image_selection.X_48;
                    popup.ShowDialog();
                    popup.Dispose();
                }
                // Any failure, a missing file included, gives "#0".
                return "#0";
            }
        }

        // --------------------------------------------------
        //   폴더의 파일 이름들, 못 읽으면 빈 목록
        // --------------------------------------------------
        public List<string> load_filename_from_web_noform(string folder)
        {
            List<string> names = new List<string>();
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    // Expects one name per line; Trim drops the '\r' of CRLF endings and blank
                    // lines are skipped.
                    foreach (string aname in wc.DownloadString(server + folder).Split('\n'))
                    {
                        if (aname.Trim() != "") { names.Add(aname.Trim()); }
                    }
                }
            }
            catch { }
            // An error gives the same empty list as an empty folder.
            return names;
        }

        // --------------------------------------------------
        //   서버에 파일이 있는가 (연결이 안 되면 예외)
        // --------------------------------------------------
        public bool file_exist(string path)
        {
            try
            {
                head(path).Close();
                return true;
            }
            catch (WebException ex)
            {
                // ProtocolError means the server answered with an error status such as 404;
                // timeouts and refused connections are rethrown.
                if (ex.Status == WebExceptionStatus.ProtocolError) { return false; }
                throw;
            }
        }

        public bool upload_file_noform(string localfile, string path)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    // The whole file is read into memory and sent as one PUT body.
                    wc.UploadData(server + path, "PUT", File.ReadAllBytes(localfile));
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool download_file_noform(string path, string localfile)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.DownloadFile(server + path, localfile);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        HttpWebResponse head(string path)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(server + path);
            req.Method = "HEAD";
            req.Timeout = 10000;
            // The caller owns the response and must close or dispose it.
            return (HttpWebResponse)req.GetResponse();
        }
    }
}
