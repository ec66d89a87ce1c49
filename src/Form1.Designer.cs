using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.load_backupdb
{
    public partial class Form1
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 이 메서드의 내용을
        /// 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.복원ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.삭제ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button_cloudbokgu = new System.Windows.Forms.Button();
            this.button_cloudbackup = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.button_mycombackup = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabel_backup2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_backup1 = new System.Windows.Forms.LinkLabel();
            this.label11 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label9 = new System.Windows.Forms.Label();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(16, 69);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(351, 155);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseUp);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "db명";
            this.columnHeader1.Width = 0;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = " < 직접 백업한 자료 >";
            this.columnHeader2.Width = 315;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(14, 351);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(337, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "※ 복원시키고 싶은 날짜를 클릭하면 복원 메뉴가 나타납니다.";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AutoSize = false;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.복원ToolStripMenuItem,
            this.삭제ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(60, 48);
            // 
            // 복원ToolStripMenuItem
            // 
            this.복원ToolStripMenuItem.AutoSize = false;
            this.복원ToolStripMenuItem.Name = "복원ToolStripMenuItem";
            this.복원ToolStripMenuItem.Size = new System.Drawing.Size(59, 22);
            this.복원ToolStripMenuItem.Text = " 복 원";
            this.복원ToolStripMenuItem.Click += new System.EventHandler(this.복원ToolStripMenuItem_Click);
            // 
            // 삭제ToolStripMenuItem
            // 
            this.삭제ToolStripMenuItem.AutoSize = false;
            this.삭제ToolStripMenuItem.Name = "삭제ToolStripMenuItem";
            this.삭제ToolStripMenuItem.Size = new System.Drawing.Size(59, 22);
            this.삭제ToolStripMenuItem.Text = " 삭 제";
            this.삭제ToolStripMenuItem.Click += new System.EventHandler(this.삭제ToolStripMenuItem_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(14, 9);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 35);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(12, 9);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(36, 36);
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(255, 68);
            this.linkLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(109, 12);
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "클라우드 연결 중...";
            this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.AutoSize = false;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(59, 22);
            this.toolStripMenuItem1.Text = " 복 원";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.AutoSize = false;
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.ShowImageMargin = false;
            this.contextMenuStrip2.Size = new System.Drawing.Size(60, 26);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Location = new System.Drawing.Point(28, 182);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(149, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "백업한 자료는 지워집니다.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(29, 133);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(285, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "☞ 백업 안되는 자료 : 교과의견, 지필평가, 단원평가";
            // 
            // button_cloudbokgu
            // 
            this.button_cloudbokgu.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_cloudbokgu.Location = new System.Drawing.Point(60, 59);
            this.button_cloudbokgu.Name = "button_cloudbokgu";
            this.button_cloudbokgu.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.button_cloudbokgu.Size = new System.Drawing.Size(186, 28);
            this.button_cloudbokgu.TabIndex = 7;
            this.button_cloudbokgu.Text = "클라우드의 자료 불러오기";
            this.button_cloudbokgu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_cloudbokgu.UseVisualStyleBackColor = true;
            this.button_cloudbokgu.Click += new System.EventHandler(this.button_cloudbokgu_Click);
            // 
            // button_cloudbackup
            // 
            this.button_cloudbackup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_cloudbackup.Location = new System.Drawing.Point(60, 16);
            this.button_cloudbackup.Name = "button_cloudbackup";
            this.button_cloudbackup.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.button_cloudbackup.Size = new System.Drawing.Size(186, 28);
            this.button_cloudbackup.TabIndex = 1;
            this.button_cloudbackup.Text = "클라우드에 자료 백업하기";
            this.button_cloudbackup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_cloudbackup.UseVisualStyleBackColor = true;
            this.button_cloudbackup.Click += new System.EventHandler(this.button_cloudbackup_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Location = new System.Drawing.Point(12, 115);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(361, 12);
            this.label5.TabIndex = 5;
            this.label5.Text = "◈ 클라우드에는 정보 보안상 평가관련 정보는 백업되지 않습니다.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Location = new System.Drawing.Point(12, 164);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(341, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "◈ 클라우드에는 한 개 자료만 저장되며, 새로 백업하면 이전에";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(12, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(289, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "◈ 내 컴퓨터에는 반 전체자료를 백업할 수 있습니다.";
            // 
            // button_mycombackup
            // 
            this.button_mycombackup.Location = new System.Drawing.Point(64, 15);
            this.button_mycombackup.Name = "button_mycombackup";
            this.button_mycombackup.Size = new System.Drawing.Size(225, 28);
            this.button_mycombackup.TabIndex = 0;
            this.button_mycombackup.Text = "내 컴퓨터에 자료 백업하기";
            this.button_mycombackup.UseVisualStyleBackColor = true;
            this.button_mycombackup.Click += new System.EventHandler(this.button_mycombackup_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Lavender;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.linkLabel_backup2);
            this.panel1.Controls.Add(this.linkLabel_backup1);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.linkLabel2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.linkLabel1);
            this.panel1.Controls.Add(this.button_cloudbokgu);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.button_cloudbackup);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Location = new System.Drawing.Point(413, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(398, 366);
            this.panel1.TabIndex = 11;
            // 
            // linkLabel_backup2
            // 
            this.linkLabel_backup2.AutoSize = true;
            this.linkLabel_backup2.Location = new System.Drawing.Point(205, 345);
            this.linkLabel_backup2.Margin = new System.Windows.Forms.Padding(0);
            this.linkLabel_backup2.Name = "linkLabel_backup2";
            this.linkLabel_backup2.Size = new System.Drawing.Size(109, 12);
            this.linkLabel_backup2.TabIndex = 16;
            this.linkLabel_backup2.TabStop = true;
            this.linkLabel_backup2.Text = "클라우드 연결 중...";
            this.linkLabel_backup2.MouseLeave += new System.EventHandler(this.linkLabel2_MouseLeave);
            this.linkLabel_backup2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_backup1_LinkClicked);
            this.linkLabel_backup2.MouseEnter += new System.EventHandler(this.linkLabel2_MouseEnter);
            // 
            // linkLabel_backup1
            // 
            this.linkLabel_backup1.AutoSize = true;
            this.linkLabel_backup1.Location = new System.Drawing.Point(205, 322);
            this.linkLabel_backup1.Margin = new System.Windows.Forms.Padding(0);
            this.linkLabel_backup1.Name = "linkLabel_backup1";
            this.linkLabel_backup1.Size = new System.Drawing.Size(109, 12);
            this.linkLabel_backup1.TabIndex = 15;
            this.linkLabel_backup1.TabStop = true;
            this.linkLabel_backup1.Text = "클라우드 연결 중...";
            this.linkLabel_backup1.MouseLeave += new System.EventHandler(this.linkLabel2_MouseLeave);
            this.linkLabel_backup1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_backup1_LinkClicked);
            this.linkLabel_backup1.MouseEnter += new System.EventHandler(this.linkLabel2_MouseEnter);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.DimGray;
            this.label11.Location = new System.Drawing.Point(29, 229);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(97, 12);
            this.label11.TabIndex = 14;
            this.label11.Text = "클릭하면 됩니다.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(12, 211);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(361, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "◈ 가장 최근에 작업한 자료를 불러오려면 아래 자동백업된 시각을";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.DimGray;
            this.label10.Location = new System.Drawing.Point(12, 302);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(177, 12);
            this.label10.TabIndex = 12;
            this.label10.Text = "▶클라우드에 자동 백업된 자료:";
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(205, 301);
            this.linkLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(109, 12);
            this.linkLabel2.TabIndex = 11;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "클라우드 연결 중...";
            this.linkLabel2.MouseLeave += new System.EventHandler(this.linkLabel2_MouseLeave);
            this.linkLabel2.Click += new System.EventHandler(this.button_autocloudbackup_Click);
            this.linkLabel2.MouseEnter += new System.EventHandler(this.linkLabel2_MouseEnter);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label8.ForeColor = System.Drawing.Color.DarkBlue;
            this.label8.Location = new System.Drawing.Point(480, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(279, 12);
            this.label8.TabIndex = 12;
            this.label8.Text = "< 우리반 클라우드에 자료 백업 및 불러오기 >";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Khaki;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.listView2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.button_mycombackup);
            this.panel2.Controls.Add(this.listView1);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Location = new System.Drawing.Point(11, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(386, 367);
            this.panel2.TabIndex = 13;
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.Location = new System.Drawing.Point(16, 230);
            this.listView2.MultiSelect = false;
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(351, 117);
            this.listView2.TabIndex = 5;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView2_MouseUp);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "db명";
            this.columnHeader3.Width = 0;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = " < 자동 백업된 자료 >";
            this.columnHeader4.Width = 315;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label9.ForeColor = System.Drawing.Color.DarkBlue;
            this.label9.Location = new System.Drawing.Point(88, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(240, 12);
            this.label9.TabIndex = 14;
            this.label9.Text = "< 내 컴퓨터에 자료 백업 및 불러하기 >";
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.AutoSize = false;
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.contextMenuStrip3.Name = "contextMenuStrip1";
            this.contextMenuStrip3.ShowImageMargin = false;
            this.contextMenuStrip3.Size = new System.Drawing.Size(60, 48);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.AutoSize = false;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(59, 22);
            this.toolStripMenuItem2.Text = " 복 원";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.AutoSize = false;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(59, 22);
            this.toolStripMenuItem3.Text = " 삭 제";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(823, 401);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "자료 백업 및 복원";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.contextMenuStrip3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ListView listView1;
        private ColumnHeader columnHeader1;
        private Label label1;
        private ColumnHeader columnHeader2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 복원ToolStripMenuItem;
        private ToolStripMenuItem 삭제ToolStripMenuItem;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private LinkLabel linkLabel1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ContextMenuStrip contextMenuStrip2;
        private Button button_cloudbackup;
        private Label label5;
        private Label label6;
        private Label label7;
        private Button button_mycombackup;
        private Button button_cloudbokgu;
        private Label label3;
        private Label label4;
        private Panel panel1;
        private Label label8;
        private Panel panel2;
        private Label label9;
        private LinkLabel linkLabel2;
        private Label label10;
        private Label label11;
        private Label label2;
        private LinkLabel linkLabel_backup1;
        private LinkLabel linkLabel_backup2;
        private ListView listView2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
    }
}
