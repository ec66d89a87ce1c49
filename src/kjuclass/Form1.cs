/*
 * Builds a small modal message box at load time from settings a caller assigns after construction:
 * an optional system icon, the message and up to three buttons. Size and position are worked out
 * from the measured text, and the box centers on the given parent window or on the screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace kjuclass
{
    // ============================================================
    //   프로그램 공통 메시지 팝업
    // ============================================================
    public class Form1 : Form
    {
        public enum image_selection { check1_48, X_48, question_64 }
        public enum poptext_aligion { Community }

        // -------- 띄우기 전에 정하는 값 ---------------------------
        public int kju_margin_x = 10;
        public bool kju_image_view = false;
        public Size kju_image_size = new Size(48, 48);
        public image_selection kju_image = image_selection.check1_48;
        public Point kju_Parent_location;
        public Size kju_Parent_size;
        public int kju_X_move = 0;

        int button_count;
        string message;
        string[] button_texts;

        public Form1(int buttons, bool topmost, string message, string b1, string b2, string b3, poptext_aligion aligion)
        {
            this.button_count = buttons;
            this.message = message;
            this.button_texts = new string[] { b1, b2, b3 };
            this.TopMost = topmost;
            // With no control box the popup closes only through its buttons.
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
        }

        // --------------------------------------------------
        //   팝업 모양 만들기: 그림, 메시지, 버튼
        // --------------------------------------------------
        protected override void OnLoad(EventArgs e)
        {
            int x = kju_margin_x;
            int top = 20;
            if (kju_image_view)
            {
                // check1_48 maps to the information icon, X_48 to the error icon and question_64
                // to the question icon.
                Icon icon = SystemIcons.Information;
                if (kju_image == image_selection.X_48) { icon = SystemIcons.Error; }
                else if (kju_image == image_selection.question_64) { icon = SystemIcons.Question; }

                PictureBox picture = new PictureBox();
                picture.Image = new Bitmap(icon.ToBitmap(), kju_image_size);
                picture.SetBounds(x, top, kju_image_size.Width, kju_image_size.Height);
                this.Controls.Add(picture);
                x += kju_image_size.Width + 10;
            }

            Label text = new Label();
            text.Text = message;
            text.AutoSize = true;
            text.Location = new Point(x, top + 10);
            this.Controls.Add(text);
            Size textsize = TextRenderer.MeasureText(message, text.Font);

            // One button returns OK; two or more return Yes, No and Cancel in order.
            DialogResult[] results = { DialogResult.OK, DialogResult.None, DialogResult.None };
            if (button_count >= 2) { results = new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; }

            // Example: margin 20 with a 40x40 image puts the text at x 70; one button needs 110,
            // so width is the larger of 70 + text width + 20 and 110.
            int width = Math.Max(x + textsize.Width + kju_margin_x, button_count * 90 + 20);
            // The image height counts here even when no image is shown. With a 40-high image and
            // text 15 high, buttons sit at max(60, 45) + 20 = 80 and the client height is 120.
            int buttons_top = Math.Max(top + kju_image_size.Height, top + 10 + textsize.Height) + 20;
            for (int i = 0; i < button_count; i++)
            {
                Button button = new Button();
                button.Text = button_texts[i];
                button.DialogResult = results[i];
                // Buttons are right-aligned 90 apart, the last one ending 10 short of the right
                // edge.
                button.SetBounds(width - (button_count - i) * 90, buttons_top, 80, 28);
                this.Controls.Add(button);
                // The first button also answers Enter.
                if (i == 0) { this.AcceptButton = button; }
            }
            this.ClientSize = new Size(width, buttons_top + 40);

            // 부모 창 가운데에 놓기
            if (kju_Parent_size.IsEmpty)
            {
                // Centers using the working area's width and height.
                Rectangle screen = Screen.PrimaryScreen.WorkingArea;
                this.Location = new Point((screen.Width - this.Width) / 2, (screen.Height - this.Height) / 2);
            }
            else
            {
                // kju_X_move shifts only horizontally, and only when a parent size is given.
                this.Location = new Point(kju_Parent_location.X + (kju_Parent_size.Width - this.Width) / 2 + kju_X_move,
                                          kju_Parent_location.Y + (kju_Parent_size.Height - this.Height) / 2);
            }

            base.OnLoad(e);
        }
    }
}
