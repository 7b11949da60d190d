namespace MiviNia
{
    partial class FEditPrez
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEditPrez));
            this.tabControlEdit = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btEDelete = new System.Windows.Forms.Button();
            this.btECancel = new System.Windows.Forms.Button();
            this.btEOk = new System.Windows.Forms.Button();
            this.tbEStart = new System.Windows.Forms.TextBox();
            this.tbEName = new System.Windows.Forms.TextBox();
            this.btEAdd = new System.Windows.Forms.Button();
            this.lbTOC = new MiviNia.ListBox2();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tbNotes = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.buttonSubAdd = new System.Windows.Forms.Button();
            this.lbTexts = new System.Windows.Forms.ListBox();
            this.panelSubTop = new System.Windows.Forms.Panel();
            this.btRecord = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cbBaseLang = new System.Windows.Forms.ComboBox();
            this.groupBoxSubEditor = new System.Windows.Forms.GroupBox();
            this.tbText = new System.Windows.Forms.TextBox();
            this.buttonDelSubtitleItem = new System.Windows.Forms.Button();
            this.buttonSubEditCancel = new System.Windows.Forms.Button();
            this.buttonSubEditOk = new System.Windows.Forms.Button();
            this.tbEnd = new System.Windows.Forms.TextBox();
            this.tbStart = new System.Windows.Forms.TextBox();
            this.groupBoxFastRecording = new System.Windows.Forms.GroupBox();
            this.buttonFastRecStop = new System.Windows.Forms.Button();
            this.btPlay = new System.Windows.Forms.Button();
            this.btPause = new System.Windows.Forms.Button();
            this.btLeft = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelFastRecInfo = new System.Windows.Forms.Label();
            this.textBoxFastRec = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.listBoxLangTexts = new System.Windows.Forms.ListBox();
            this.listBoxTexts = new System.Windows.Forms.ListBox();
            this.groupBoxTrans = new System.Windows.Forms.GroupBox();
            this.buttonTransDel = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonTransCancel = new System.Windows.Forms.Button();
            this.buttonTransOK = new System.Windows.Forms.Button();
            this.textBoxTrans2 = new System.Windows.Forms.TextBox();
            this.cbLang = new System.Windows.Forms.ComboBox();
            this.textBoxTrans1 = new System.Windows.Forms.TextBox();
            this.textBoxEnd = new System.Windows.Forms.TextBox();
            this.textBoxStart = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.TextBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.tmrSubtitle = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.buttonUpload = new System.Windows.Forms.Button();
            this.mediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.btExport = new System.Windows.Forms.Button();
            this.exportDialog = new System.Windows.Forms.SaveFileDialog();
            this.tabControlEdit.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panelSubTop.SuspendLayout();
            this.groupBoxSubEditor.SuspendLayout();
            this.groupBoxFastRecording.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBoxTrans.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlEdit
            // 
            this.tabControlEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlEdit.Controls.Add(this.tabPage1);
            this.tabControlEdit.Controls.Add(this.tabPage2);
            this.tabControlEdit.Controls.Add(this.tabPage3);
            this.tabControlEdit.Controls.Add(this.tabPage4);
            this.tabControlEdit.Location = new System.Drawing.Point(473, 12);
            this.tabControlEdit.Name = "tabControlEdit";
            this.tabControlEdit.SelectedIndex = 0;
            this.tabControlEdit.Size = new System.Drawing.Size(479, 434);
            this.tabControlEdit.TabIndex = 3;
            this.tabControlEdit.SelectedIndexChanged += new System.EventHandler(this.tabControlEdit_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.btEAdd);
            this.tabPage1.Controls.Add(this.lbTOC);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(471, 408);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Tartalomjegyzék";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btEDelete);
            this.groupBox1.Controls.Add(this.btECancel);
            this.groupBox1.Controls.Add(this.btEOk);
            this.groupBox1.Controls.Add(this.tbEStart);
            this.groupBox1.Controls.Add(this.tbEName);
            this.groupBox1.Location = new System.Drawing.Point(19, 323);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(436, 75);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Elem szerkesztése";
            // 
            // btEDelete
            // 
            this.btEDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btEDelete.Location = new System.Drawing.Point(335, 43);
            this.btEDelete.Name = "btEDelete";
            this.btEDelete.Size = new System.Drawing.Size(75, 23);
            this.btEDelete.TabIndex = 24;
            this.btEDelete.Text = "&Törlés";
            this.btEDelete.UseVisualStyleBackColor = true;
            this.btEDelete.Click += new System.EventHandler(this.btEDelete_Click);
            // 
            // btECancel
            // 
            this.btECancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btECancel.Enabled = false;
            this.btECancel.Location = new System.Drawing.Point(243, 43);
            this.btECancel.Name = "btECancel";
            this.btECancel.Size = new System.Drawing.Size(75, 23);
            this.btECancel.TabIndex = 23;
            this.btECancel.Text = "Mégsem";
            this.btECancel.UseVisualStyleBackColor = true;
            this.btECancel.Click += new System.EventHandler(this.btECancel_Click);
            // 
            // btEOk
            // 
            this.btEOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btEOk.Enabled = false;
            this.btEOk.Location = new System.Drawing.Point(162, 43);
            this.btEOk.Name = "btEOk";
            this.btEOk.Size = new System.Drawing.Size(75, 23);
            this.btEOk.TabIndex = 22;
            this.btEOk.Text = "OK";
            this.btEOk.UseVisualStyleBackColor = true;
            this.btEOk.Click += new System.EventHandler(this.btEOk_Click);
            // 
            // tbEStart
            // 
            this.tbEStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEStart.Location = new System.Drawing.Point(25, 45);
            this.tbEStart.Name = "tbEStart";
            this.tbEStart.Size = new System.Drawing.Size(119, 20);
            this.tbEStart.TabIndex = 21;
            this.tbEStart.ModifiedChanged += new System.EventHandler(this.tbEStart_ModifiedChanged);
            // 
            // tbEName
            // 
            this.tbEName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEName.Location = new System.Drawing.Point(25, 19);
            this.tbEName.Name = "tbEName";
            this.tbEName.Size = new System.Drawing.Size(385, 20);
            this.tbEName.TabIndex = 20;
            this.tbEName.ModifiedChanged += new System.EventHandler(this.tbEName_ModifiedChanged);
            // 
            // btEAdd
            // 
            this.btEAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btEAdd.Location = new System.Drawing.Point(19, 297);
            this.btEAdd.Name = "btEAdd";
            this.btEAdd.Size = new System.Drawing.Size(119, 23);
            this.btEAdd.TabIndex = 14;
            this.btEAdd.Text = "&Új elem beszúrása";
            this.btEAdd.UseVisualStyleBackColor = true;
            this.btEAdd.Click += new System.EventHandler(this.btEAdd_Click);
            // 
            // lbTOC
            // 
            this.lbTOC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTOC.DisplayMember = "Name";
            this.lbTOC.FormattingEnabled = true;
            this.lbTOC.Location = new System.Drawing.Point(19, 13);
            this.lbTOC.Name = "lbTOC";
            this.lbTOC.Size = new System.Drawing.Size(436, 277);
            this.lbTOC.TabIndex = 5;
            this.lbTOC.SelectedIndexChanged += new System.EventHandler(this.lbTOC_SelectedIndexChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tbNotes);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(471, 408);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Jegyzet";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tbNotes
            // 
            this.tbNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNotes.Location = new System.Drawing.Point(19, 13);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.Size = new System.Drawing.Size(427, 377);
            this.tbNotes.TabIndex = 11;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.buttonSubAdd);
            this.tabPage3.Controls.Add(this.lbTexts);
            this.tabPage3.Controls.Add(this.panelSubTop);
            this.tabPage3.Controls.Add(this.groupBoxSubEditor);
            this.tabPage3.Controls.Add(this.groupBoxFastRecording);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(471, 408);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Feliratozás";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // buttonSubAdd
            // 
            this.buttonSubAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSubAdd.Location = new System.Drawing.Point(6, 296);
            this.buttonSubAdd.Name = "buttonSubAdd";
            this.buttonSubAdd.Size = new System.Drawing.Size(119, 23);
            this.buttonSubAdd.TabIndex = 27;
            this.buttonSubAdd.Text = "&Új elem beszúrása";
            this.buttonSubAdd.UseVisualStyleBackColor = true;
            this.buttonSubAdd.Click += new System.EventHandler(this.buttonSubAdd_Click);
            // 
            // lbTexts
            // 
            this.lbTexts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTexts.FormattingEnabled = true;
            this.lbTexts.Location = new System.Drawing.Point(6, 170);
            this.lbTexts.Name = "lbTexts";
            this.lbTexts.Size = new System.Drawing.Size(459, 121);
            this.lbTexts.TabIndex = 25;
            this.lbTexts.SelectedIndexChanged += new System.EventHandler(this.lbTexts_SelectedIndexChanged);
            // 
            // panelSubTop
            // 
            this.panelSubTop.Controls.Add(this.btRecord);
            this.panelSubTop.Controls.Add(this.label3);
            this.panelSubTop.Controls.Add(this.cbBaseLang);
            this.panelSubTop.Location = new System.Drawing.Point(6, 6);
            this.panelSubTop.Name = "panelSubTop";
            this.panelSubTop.Size = new System.Drawing.Size(459, 40);
            this.panelSubTop.TabIndex = 24;
            // 
            // btRecord
            // 
            this.btRecord.Location = new System.Drawing.Point(301, 9);
            this.btRecord.Name = "btRecord";
            this.btRecord.Size = new System.Drawing.Size(148, 23);
            this.btRecord.TabIndex = 26;
            this.btRecord.Text = "&Feliratozás indítása";
            this.btRecord.UseVisualStyleBackColor = true;
            this.btRecord.Click += new System.EventHandler(this.btRecord_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Alapnyelv:";
            // 
            // cbBaseLang
            // 
            this.cbBaseLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaseLang.FormattingEnabled = true;
            this.cbBaseLang.Location = new System.Drawing.Point(72, 11);
            this.cbBaseLang.Name = "cbBaseLang";
            this.cbBaseLang.Size = new System.Drawing.Size(86, 21);
            this.cbBaseLang.TabIndex = 24;
            // 
            // groupBoxSubEditor
            // 
            this.groupBoxSubEditor.Controls.Add(this.tbText);
            this.groupBoxSubEditor.Controls.Add(this.buttonDelSubtitleItem);
            this.groupBoxSubEditor.Controls.Add(this.buttonSubEditCancel);
            this.groupBoxSubEditor.Controls.Add(this.buttonSubEditOk);
            this.groupBoxSubEditor.Controls.Add(this.tbEnd);
            this.groupBoxSubEditor.Controls.Add(this.tbStart);
            this.groupBoxSubEditor.Location = new System.Drawing.Point(6, 325);
            this.groupBoxSubEditor.Name = "groupBoxSubEditor";
            this.groupBoxSubEditor.Size = new System.Drawing.Size(459, 77);
            this.groupBoxSubEditor.TabIndex = 20;
            this.groupBoxSubEditor.TabStop = false;
            this.groupBoxSubEditor.Text = "Elem szerkesztése";
            // 
            // tbText
            // 
            this.tbText.BackColor = System.Drawing.SystemColors.Window;
            this.tbText.Location = new System.Drawing.Point(13, 19);
            this.tbText.Name = "tbText";
            this.tbText.Size = new System.Drawing.Size(436, 20);
            this.tbText.TabIndex = 28;
            this.tbText.ModifiedChanged += new System.EventHandler(this.tbText_ModifiedChanged);
            this.tbText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFastRec_KeyDown);
            this.tbText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbText_KeyUp);
            // 
            // buttonDelSubtitleItem
            // 
            this.buttonDelSubtitleItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelSubtitleItem.Enabled = false;
            this.buttonDelSubtitleItem.Location = new System.Drawing.Point(389, 49);
            this.buttonDelSubtitleItem.Name = "buttonDelSubtitleItem";
            this.buttonDelSubtitleItem.Size = new System.Drawing.Size(59, 23);
            this.buttonDelSubtitleItem.TabIndex = 27;
            this.buttonDelSubtitleItem.Text = "&Törlés";
            this.buttonDelSubtitleItem.UseVisualStyleBackColor = true;
            this.buttonDelSubtitleItem.Click += new System.EventHandler(this.btDel_Click);
            // 
            // buttonSubEditCancel
            // 
            this.buttonSubEditCancel.Enabled = false;
            this.buttonSubEditCancel.Location = new System.Drawing.Point(291, 49);
            this.buttonSubEditCancel.Name = "buttonSubEditCancel";
            this.buttonSubEditCancel.Size = new System.Drawing.Size(61, 23);
            this.buttonSubEditCancel.TabIndex = 26;
            this.buttonSubEditCancel.Text = "Mégsem";
            this.buttonSubEditCancel.UseVisualStyleBackColor = true;
            this.buttonSubEditCancel.Click += new System.EventHandler(this.buttonSubEditCancel_Click);
            // 
            // buttonSubEditOk
            // 
            this.buttonSubEditOk.Enabled = false;
            this.buttonSubEditOk.Location = new System.Drawing.Point(224, 49);
            this.buttonSubEditOk.Name = "buttonSubEditOk";
            this.buttonSubEditOk.Size = new System.Drawing.Size(61, 23);
            this.buttonSubEditOk.TabIndex = 25;
            this.buttonSubEditOk.Text = "OK";
            this.buttonSubEditOk.UseVisualStyleBackColor = true;
            this.buttonSubEditOk.Click += new System.EventHandler(this.buttonSubEditOk_Click);
            // 
            // tbEnd
            // 
            this.tbEnd.Location = new System.Drawing.Point(116, 51);
            this.tbEnd.Name = "tbEnd";
            this.tbEnd.Size = new System.Drawing.Size(93, 20);
            this.tbEnd.TabIndex = 7;
            this.tbEnd.ModifiedChanged += new System.EventHandler(this.tbEnd_ModifiedChanged);
            // 
            // tbStart
            // 
            this.tbStart.Location = new System.Drawing.Point(13, 51);
            this.tbStart.Name = "tbStart";
            this.tbStart.Size = new System.Drawing.Size(93, 20);
            this.tbStart.TabIndex = 6;
            this.tbStart.ModifiedChanged += new System.EventHandler(this.tbStart_ModifiedChanged);
            // 
            // groupBoxFastRecording
            // 
            this.groupBoxFastRecording.Controls.Add(this.buttonFastRecStop);
            this.groupBoxFastRecording.Controls.Add(this.btPlay);
            this.groupBoxFastRecording.Controls.Add(this.btPause);
            this.groupBoxFastRecording.Controls.Add(this.btLeft);
            this.groupBoxFastRecording.Controls.Add(this.label7);
            this.groupBoxFastRecording.Controls.Add(this.label6);
            this.groupBoxFastRecording.Controls.Add(this.label5);
            this.groupBoxFastRecording.Controls.Add(this.labelFastRecInfo);
            this.groupBoxFastRecording.Controls.Add(this.textBoxFastRec);
            this.groupBoxFastRecording.Enabled = false;
            this.groupBoxFastRecording.Location = new System.Drawing.Point(6, 44);
            this.groupBoxFastRecording.Name = "groupBoxFastRecording";
            this.groupBoxFastRecording.Size = new System.Drawing.Size(459, 120);
            this.groupBoxFastRecording.TabIndex = 26;
            this.groupBoxFastRecording.TabStop = false;
            // 
            // buttonFastRecStop
            // 
            this.buttonFastRecStop.Location = new System.Drawing.Point(374, 39);
            this.buttonFastRecStop.Name = "buttonFastRecStop";
            this.buttonFastRecStop.Size = new System.Drawing.Size(75, 23);
            this.buttonFastRecStop.TabIndex = 22;
            this.buttonFastRecStop.Text = "STOP";
            this.buttonFastRecStop.UseVisualStyleBackColor = true;
            this.buttonFastRecStop.Click += new System.EventHandler(this.buttonFastRecStop_Click);
            // 
            // btPlay
            // 
            this.btPlay.Image = ((System.Drawing.Image)(resources.GetObject("btPlay.Image")));
            this.btPlay.Location = new System.Drawing.Point(216, 39);
            this.btPlay.Name = "btPlay";
            this.btPlay.Size = new System.Drawing.Size(75, 23);
            this.btPlay.TabIndex = 21;
            this.btPlay.UseVisualStyleBackColor = true;
            this.btPlay.Click += new System.EventHandler(this.btPlay_Click);
            // 
            // btPause
            // 
            this.btPause.Image = ((System.Drawing.Image)(resources.GetObject("btPause.Image")));
            this.btPause.Location = new System.Drawing.Point(135, 39);
            this.btPause.Name = "btPause";
            this.btPause.Size = new System.Drawing.Size(75, 23);
            this.btPause.TabIndex = 20;
            this.btPause.UseVisualStyleBackColor = true;
            this.btPause.Click += new System.EventHandler(this.btPause_Click);
            // 
            // btLeft
            // 
            this.btLeft.Image = ((System.Drawing.Image)(resources.GetObject("btLeft.Image")));
            this.btLeft.Location = new System.Drawing.Point(54, 39);
            this.btLeft.Name = "btLeft";
            this.btLeft.Size = new System.Drawing.Size(75, 23);
            this.btLeft.TabIndex = 19;
            this.btLeft.UseVisualStyleBackColor = true;
            this.btLeft.Click += new System.EventHandler(this.btLeft_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "Felirat:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(51, 99);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(190, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Jobbra nyíl: a lejátszás folytatása (play)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(51, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(220, 13);
            this.label5.TabIndex = 16;
            this.label5.Text = "Lefele nyíl: a lejátszás szüneteltetése (pause)";
            // 
            // labelFastRecInfo
            // 
            this.labelFastRecInfo.AutoSize = true;
            this.labelFastRecInfo.Location = new System.Drawing.Point(51, 65);
            this.labelFastRecInfo.Name = "labelFastRecInfo";
            this.labelFastRecInfo.Size = new System.Drawing.Size(215, 13);
            this.labelFastRecInfo.TabIndex = 15;
            this.labelFastRecInfo.Text = "Balra nyíl: visszaugrik az előző felirat végére";
            // 
            // textBoxFastRec
            // 
            this.textBoxFastRec.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxFastRec.Location = new System.Drawing.Point(54, 13);
            this.textBoxFastRec.Name = "textBoxFastRec";
            this.textBoxFastRec.Size = new System.Drawing.Size(395, 20);
            this.textBoxFastRec.TabIndex = 10;
            this.textBoxFastRec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFastRec_KeyDown);
            this.textBoxFastRec.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxFastRec_KeyUp);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.listBoxLangTexts);
            this.tabPage4.Controls.Add(this.listBoxTexts);
            this.tabPage4.Controls.Add(this.groupBoxTrans);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(471, 408);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Fordítás";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // listBoxLangTexts
            // 
            this.listBoxLangTexts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxLangTexts.FormattingEnabled = true;
            this.listBoxLangTexts.HorizontalScrollbar = true;
            this.listBoxLangTexts.Location = new System.Drawing.Point(237, 114);
            this.listBoxLangTexts.Name = "listBoxLangTexts";
            this.listBoxLangTexts.Size = new System.Drawing.Size(228, 290);
            this.listBoxLangTexts.TabIndex = 27;
            this.listBoxLangTexts.SelectedIndexChanged += new System.EventHandler(this.listBoxLangTexts_SelectedIndexChanged);
            // 
            // listBoxTexts
            // 
            this.listBoxTexts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxTexts.FormattingEnabled = true;
            this.listBoxTexts.HorizontalScrollbar = true;
            this.listBoxTexts.Location = new System.Drawing.Point(6, 114);
            this.listBoxTexts.Name = "listBoxTexts";
            this.listBoxTexts.Size = new System.Drawing.Size(228, 290);
            this.listBoxTexts.TabIndex = 26;
            this.listBoxTexts.SelectedIndexChanged += new System.EventHandler(this.listBoxTexts_SelectedIndexChanged);
            // 
            // groupBoxTrans
            // 
            this.groupBoxTrans.Controls.Add(this.buttonTransDel);
            this.groupBoxTrans.Controls.Add(this.label8);
            this.groupBoxTrans.Controls.Add(this.buttonTransCancel);
            this.groupBoxTrans.Controls.Add(this.buttonTransOK);
            this.groupBoxTrans.Controls.Add(this.textBoxTrans2);
            this.groupBoxTrans.Controls.Add(this.cbLang);
            this.groupBoxTrans.Controls.Add(this.textBoxTrans1);
            this.groupBoxTrans.Controls.Add(this.textBoxEnd);
            this.groupBoxTrans.Controls.Add(this.textBoxStart);
            this.groupBoxTrans.Location = new System.Drawing.Point(6, 3);
            this.groupBoxTrans.Name = "groupBoxTrans";
            this.groupBoxTrans.Size = new System.Drawing.Size(459, 108);
            this.groupBoxTrans.TabIndex = 21;
            this.groupBoxTrans.TabStop = false;
            // 
            // buttonTransDel
            // 
            this.buttonTransDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTransDel.Location = new System.Drawing.Point(372, 72);
            this.buttonTransDel.Name = "buttonTransDel";
            this.buttonTransDel.Size = new System.Drawing.Size(62, 23);
            this.buttonTransDel.TabIndex = 29;
            this.buttonTransDel.Text = "&Törlés";
            this.buttonTransDel.UseVisualStyleBackColor = true;
            this.buttonTransDel.Click += new System.EventHandler(this.buttonTransDel_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 13);
            this.label8.TabIndex = 28;
            this.label8.Text = "Alapnyelven:";
            // 
            // buttonTransCancel
            // 
            this.buttonTransCancel.Enabled = false;
            this.buttonTransCancel.Location = new System.Drawing.Point(284, 72);
            this.buttonTransCancel.Name = "buttonTransCancel";
            this.buttonTransCancel.Size = new System.Drawing.Size(62, 23);
            this.buttonTransCancel.TabIndex = 26;
            this.buttonTransCancel.Text = "Mégsem";
            this.buttonTransCancel.UseVisualStyleBackColor = true;
            this.buttonTransCancel.Click += new System.EventHandler(this.buttonTransCancel_Click);
            // 
            // buttonTransOK
            // 
            this.buttonTransOK.Enabled = false;
            this.buttonTransOK.Location = new System.Drawing.Point(216, 72);
            this.buttonTransOK.Name = "buttonTransOK";
            this.buttonTransOK.Size = new System.Drawing.Size(62, 23);
            this.buttonTransOK.TabIndex = 25;
            this.buttonTransOK.Text = "OK";
            this.buttonTransOK.UseVisualStyleBackColor = true;
            this.buttonTransOK.Click += new System.EventHandler(this.buttonTransOK_Click);
            // 
            // textBoxTrans2
            // 
            this.textBoxTrans2.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxTrans2.Location = new System.Drawing.Point(117, 46);
            this.textBoxTrans2.Name = "textBoxTrans2";
            this.textBoxTrans2.Size = new System.Drawing.Size(317, 20);
            this.textBoxTrans2.TabIndex = 17;
            this.textBoxTrans2.ModifiedChanged += new System.EventHandler(this.textBoxTrans2_ModifiedChanged);
            // 
            // cbLang
            // 
            this.cbLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLang.FormattingEnabled = true;
            this.cbLang.Location = new System.Drawing.Point(18, 45);
            this.cbLang.Name = "cbLang";
            this.cbLang.Size = new System.Drawing.Size(93, 21);
            this.cbLang.TabIndex = 16;
            this.cbLang.SelectedIndexChanged += new System.EventHandler(this.cbLang_SelectedIndexChanged);
            // 
            // textBoxTrans1
            // 
            this.textBoxTrans1.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxTrans1.Location = new System.Drawing.Point(85, 19);
            this.textBoxTrans1.Name = "textBoxTrans1";
            this.textBoxTrans1.ReadOnly = true;
            this.textBoxTrans1.Size = new System.Drawing.Size(349, 20);
            this.textBoxTrans1.TabIndex = 8;
            // 
            // textBoxEnd
            // 
            this.textBoxEnd.Location = new System.Drawing.Point(117, 74);
            this.textBoxEnd.Name = "textBoxEnd";
            this.textBoxEnd.ReadOnly = true;
            this.textBoxEnd.Size = new System.Drawing.Size(93, 20);
            this.textBoxEnd.TabIndex = 7;
            // 
            // textBoxStart
            // 
            this.textBoxStart.Location = new System.Drawing.Point(18, 74);
            this.textBoxStart.Name = "textBoxStart";
            this.textBoxStart.ReadOnly = true;
            this.textBoxStart.Size = new System.Drawing.Size(93, 20);
            this.textBoxStart.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(12, 370);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(451, 45);
            this.label1.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Cím:";
            // 
            // tbTitle
            // 
            this.tbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTitle.Location = new System.Drawing.Point(50, 12);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(413, 20);
            this.tbTitle.TabIndex = 16;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCancel.Location = new System.Drawing.Point(347, 423);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(55, 23);
            this.btCancel.TabIndex = 18;
            this.btCancel.Text = "&Bezárás";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSave.Location = new System.Drawing.Point(12, 423);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(67, 23);
            this.buttonSave.TabIndex = 19;
            this.buttonSave.Text = "&Mentés";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // button9
            // 
            this.button9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button9.Location = new System.Drawing.Point(408, 423);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(55, 23);
            this.button9.TabIndex = 20;
            this.button9.Text = "&Súgó";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // tmrSubtitle
            // 
            this.tmrSubtitle.Tick += new System.EventHandler(this.tmrSubtitle_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 449);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(964, 22);
            this.statusStrip1.TabIndex = 21;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // buttonUpload
            // 
            this.buttonUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUpload.Location = new System.Drawing.Point(85, 423);
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.Size = new System.Drawing.Size(122, 23);
            this.buttonUpload.TabIndex = 22;
            this.buttonUpload.Text = "&Feltöltés CooSpace-be";
            this.buttonUpload.UseVisualStyleBackColor = true;
            this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
            // 
            // mediaPlayer
            // 
            this.mediaPlayer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mediaPlayer.Enabled = true;
            this.mediaPlayer.Location = new System.Drawing.Point(12, 47);
            this.mediaPlayer.Name = "mediaPlayer";
            this.mediaPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mediaPlayer.OcxState")));
            this.mediaPlayer.Size = new System.Drawing.Size(451, 320);
            this.mediaPlayer.TabIndex = 2;
            this.mediaPlayer.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.mediaPlayer_PlayStateChange);
            // 
            // btExport
            // 
            this.btExport.Location = new System.Drawing.Point(213, 423);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(83, 23);
            this.btExport.TabIndex = 23;
            this.btExport.Text = "&Exportálás";
            this.btExport.UseVisualStyleBackColor = true;
            this.btExport.Click += new System.EventHandler(this.btExport_Click);
            // 
            // exportDialog
            // 
            this.exportDialog.DefaultExt = "mp4";
            this.exportDialog.Filter = "MP4 files|*.mp4|All files|*.*";
            // 
            // FEditPrez
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 471);
            this.Controls.Add(this.btExport);
            this.Controls.Add(this.buttonUpload);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControlEdit);
            this.Controls.Add(this.mediaPlayer);
            this.MinimumSize = new System.Drawing.Size(927, 495);
            this.Name = "FEditPrez";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Szerkesztés";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FEditPrez_FormClosed);
            this.Load += new System.EventHandler(this.FEditPrez_Load);
            this.tabControlEdit.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.panelSubTop.ResumeLayout(false);
            this.panelSubTop.PerformLayout();
            this.groupBoxSubEditor.ResumeLayout(false);
            this.groupBoxSubEditor.PerformLayout();
            this.groupBoxFastRecording.ResumeLayout(false);
            this.groupBoxFastRecording.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.groupBoxTrans.ResumeLayout(false);
            this.groupBoxTrans.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPlayer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private AxWMPLib.AxWindowsMediaPlayer mediaPlayer;
        private System.Windows.Forms.TabControl tabControlEdit;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbTitle;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.TextBox tbNotes;
        private ListBox2 lbTOC;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button btEAdd;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btECancel;
        private System.Windows.Forms.Button btEOk;
        private System.Windows.Forms.TextBox tbEStart;
        private System.Windows.Forms.TextBox tbEName;
        private System.Windows.Forms.Button btEDelete;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Timer tmrSubtitle;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Panel panelSubTop;
        private System.Windows.Forms.Button btRecord;
        private System.Windows.Forms.ListBox lbTexts;
        private System.Windows.Forms.GroupBox groupBoxFastRecording;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelFastRecInfo;
        private System.Windows.Forms.TextBox textBoxFastRec;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonFastRecStop;
        private System.Windows.Forms.Button btPlay;
        private System.Windows.Forms.Button btPause;
        private System.Windows.Forms.Button btLeft;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbBaseLang;
        private System.Windows.Forms.Button buttonSubAdd;
        private System.Windows.Forms.GroupBox groupBoxSubEditor;
        private System.Windows.Forms.TextBox tbText;
        private System.Windows.Forms.Button buttonDelSubtitleItem;
        private System.Windows.Forms.Button buttonSubEditCancel;
        private System.Windows.Forms.Button buttonSubEditOk;
        private System.Windows.Forms.TextBox tbEnd;
        private System.Windows.Forms.TextBox tbStart;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBoxTrans;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonTransCancel;
        private System.Windows.Forms.Button buttonTransOK;
        private System.Windows.Forms.TextBox textBoxTrans2;
        private System.Windows.Forms.ComboBox cbLang;
        private System.Windows.Forms.TextBox textBoxTrans1;
        private System.Windows.Forms.TextBox textBoxEnd;
        private System.Windows.Forms.TextBox textBoxStart;
        private System.Windows.Forms.ListBox listBoxTexts;
        private System.Windows.Forms.ListBox listBoxLangTexts;
        private System.Windows.Forms.Button buttonTransDel;
        private System.Windows.Forms.Button buttonUpload;
        private System.Windows.Forms.Button btExport;
        private System.Windows.Forms.SaveFileDialog exportDialog;

    }
}
