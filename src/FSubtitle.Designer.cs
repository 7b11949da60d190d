namespace MiviNia
{
    partial class FSubtitle
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSubtitle));
            this.pbCopy = new System.Windows.Forms.ProgressBar();
            this.paMain = new System.Windows.Forms.Panel();
            this.cbBaseLang = new System.Windows.Forms.ComboBox();
            this.tbText2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbLang = new System.Windows.Forms.ComboBox();
            this.btRecord = new System.Windows.Forms.Button();
            this.btDel = new System.Windows.Forms.Button();
            this.btPlay = new System.Windows.Forms.Button();
            this.btPause = new System.Windows.Forms.Button();
            this.btLeft = new System.Windows.Forms.Button();
            this.tbText = new System.Windows.Forms.TextBox();
            this.tbEnd = new System.Windows.Forms.TextBox();
            this.tbStart = new System.Windows.Forms.TextBox();
            this.lbTexts = new System.Windows.Forms.ListBox();
            this.btSave = new System.Windows.Forms.Button();
            this.tmrSubtitle = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.mediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.paMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // pbCopy
            // 
            this.pbCopy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCopy.Location = new System.Drawing.Point(0, 538);
            this.pbCopy.Name = "pbCopy";
            this.pbCopy.Size = new System.Drawing.Size(983, 23);
            this.pbCopy.TabIndex = 0;
            // 
            // paMain
            // 
            this.paMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.paMain.Controls.Add(this.label2);
            this.paMain.Controls.Add(this.cbBaseLang);
            this.paMain.Controls.Add(this.tbText2);
            this.paMain.Controls.Add(this.label1);
            this.paMain.Controls.Add(this.cbLang);
            this.paMain.Controls.Add(this.btRecord);
            this.paMain.Controls.Add(this.btDel);
            this.paMain.Controls.Add(this.btPlay);
            this.paMain.Controls.Add(this.btPause);
            this.paMain.Controls.Add(this.btLeft);
            this.paMain.Controls.Add(this.tbText);
            this.paMain.Controls.Add(this.tbEnd);
            this.paMain.Controls.Add(this.tbStart);
            this.paMain.Controls.Add(this.lbTexts);
            this.paMain.Controls.Add(this.mediaPlayer);
            this.paMain.Controls.Add(this.btSave);
            this.paMain.Location = new System.Drawing.Point(0, 0);
            this.paMain.Name = "paMain";
            this.paMain.Size = new System.Drawing.Size(983, 561);
            this.paMain.TabIndex = 1;
            // 
            // cbBaseLang
            // 
            this.cbBaseLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaseLang.FormattingEnabled = true;
            this.cbBaseLang.Location = new System.Drawing.Point(625, 62);
            this.cbBaseLang.Name = "cbBaseLang";
            this.cbBaseLang.Size = new System.Drawing.Size(130, 21);
            this.cbBaseLang.TabIndex = 16;
            // 
            // tbText2
            // 
            this.tbText2.BackColor = System.Drawing.SystemColors.Window;
            this.tbText2.Location = new System.Drawing.Point(148, 501);
            this.tbText2.Name = "tbText2";
            this.tbText2.Size = new System.Drawing.Size(824, 20);
            this.tbText2.TabIndex = 15;
            this.tbText2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbText_KeyDown);
            this.tbText2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbText_KeyUp);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(12, 424);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(537, 37);
            this.label1.TabIndex = 14;
            this.label1.Text = "label1";
            // 
            // cbLang
            // 
            this.cbLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLang.FormattingEnabled = true;
            this.cbLang.Location = new System.Drawing.Point(12, 500);
            this.cbLang.Name = "cbLang";
            this.cbLang.Size = new System.Drawing.Size(130, 21);
            this.cbLang.TabIndex = 12;
            this.cbLang.SelectedIndexChanged += new System.EventHandler(this.cbLang_SelectedIndexChanged);
            // 
            // btRecord
            // 
            this.btRecord.Location = new System.Drawing.Point(850, 60);
            this.btRecord.Name = "btRecord";
            this.btRecord.Size = new System.Drawing.Size(122, 23);
            this.btRecord.TabIndex = 11;
            this.btRecord.Text = "&Rögzítés indítása";
            this.btRecord.UseVisualStyleBackColor = true;
            this.btRecord.Click += new System.EventHandler(this.btRecord_Click);
            // 
            // btDel
            // 
            this.btDel.Location = new System.Drawing.Point(715, 528);
            this.btDel.Name = "btDel";
            this.btDel.Size = new System.Drawing.Size(75, 23);
            this.btDel.TabIndex = 10;
            this.btDel.Text = "törlés";
            this.btDel.UseVisualStyleBackColor = true;
            this.btDel.Click += new System.EventHandler(this.btDel_Click);
            // 
            // btPlay
            // 
            this.btPlay.Location = new System.Drawing.Point(474, 528);
            this.btPlay.Name = "btPlay";
            this.btPlay.Size = new System.Drawing.Size(75, 23);
            this.btPlay.TabIndex = 9;
            this.btPlay.Text = "►";
            this.btPlay.UseVisualStyleBackColor = true;
            this.btPlay.Click += new System.EventHandler(this.btPlay_Click);
            // 
            // btPause
            // 
            this.btPause.Location = new System.Drawing.Point(393, 528);
            this.btPause.Name = "btPause";
            this.btPause.Size = new System.Drawing.Size(75, 23);
            this.btPause.TabIndex = 7;
            this.btPause.Text = "‖";
            this.btPause.UseVisualStyleBackColor = true;
            this.btPause.Click += new System.EventHandler(this.btPause_Click);
            // 
            // btLeft
            // 
            this.btLeft.Location = new System.Drawing.Point(312, 528);
            this.btLeft.Name = "btLeft";
            this.btLeft.Size = new System.Drawing.Size(75, 23);
            this.btLeft.TabIndex = 6;
            this.btLeft.Text = "<";
            this.btLeft.UseVisualStyleBackColor = true;
            this.btLeft.Click += new System.EventHandler(this.btLeft_Click);
            // 
            // tbText
            // 
            this.tbText.BackColor = System.Drawing.SystemColors.Window;
            this.tbText.Location = new System.Drawing.Point(12, 475);
            this.tbText.Name = "tbText";
            this.tbText.Size = new System.Drawing.Size(960, 20);
            this.tbText.TabIndex = 5;
            this.tbText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbText_KeyDown);
            this.tbText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbText_KeyUp);
            // 
            // tbEnd
            // 
            this.tbEnd.Location = new System.Drawing.Point(148, 528);
            this.tbEnd.Name = "tbEnd";
            this.tbEnd.Size = new System.Drawing.Size(130, 20);
            this.tbEnd.TabIndex = 4;
            // 
            // tbStart
            // 
            this.tbStart.Location = new System.Drawing.Point(12, 528);
            this.tbStart.Name = "tbStart";
            this.tbStart.Size = new System.Drawing.Size(130, 20);
            this.tbStart.TabIndex = 3;
            // 
            // lbTexts
            // 
            this.lbTexts.FormattingEnabled = true;
            this.lbTexts.Location = new System.Drawing.Point(555, 88);
            this.lbTexts.Name = "lbTexts";
            this.lbTexts.Size = new System.Drawing.Size(417, 381);
            this.lbTexts.TabIndex = 2;
            this.lbTexts.DoubleClick += new System.EventHandler(this.lbTexts_DoubleClick);
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(850, 12);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(122, 23);
            this.btSave.TabIndex = 0;
            this.btSave.Text = "&Mentés és bezárás";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // tmrSubtitle
            // 
            this.tmrSubtitle.Tick += new System.EventHandler(this.tmrSubtitle_Tick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(552, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Alapnyelv:";
            // 
            // mediaPlayer
            // 
            this.mediaPlayer.Enabled = true;
            this.mediaPlayer.Location = new System.Drawing.Point(12, 12);
            this.mediaPlayer.Name = "mediaPlayer";
            this.mediaPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mediaPlayer.OcxState")));
            this.mediaPlayer.Size = new System.Drawing.Size(539, 409);
            this.mediaPlayer.TabIndex = 1;
            this.mediaPlayer.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.mediaPlayer_PlayStateChange);
            // 
            // FSubtitle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.paMain);
            this.Controls.Add(this.pbCopy);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FSubtitle";
            this.Text = "Feliratozó";
            this.Load += new System.EventHandler(this.FSubtitle_Load);
            this.paMain.ResumeLayout(false);
            this.paMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPlayer)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar pbCopy;
        private System.Windows.Forms.Panel paMain;
        private System.Windows.Forms.Button btSave;
        private AxWMPLib.AxWindowsMediaPlayer mediaPlayer;
        private System.Windows.Forms.Button btPlay;
        private System.Windows.Forms.Button btPause;
        private System.Windows.Forms.Button btLeft;
        private System.Windows.Forms.TextBox tbText;
        private System.Windows.Forms.TextBox tbEnd;
        private System.Windows.Forms.TextBox tbStart;
        private System.Windows.Forms.ListBox lbTexts;
        private System.Windows.Forms.Button btDel;
        private System.Windows.Forms.Button btRecord;
        private System.Windows.Forms.ComboBox cbLang;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer tmrSubtitle;
        private System.Windows.Forms.TextBox tbText2;
        private System.Windows.Forms.ComboBox cbBaseLang;
        private System.Windows.Forms.Label label2;
    }
}
