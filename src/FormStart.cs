/*
 * The start window, where the user picks a presentation by typing its path or browsing, then opens
 * one of three editors on that path as a modal dialog. The editor buttons start disabled and are
 * enabled only while the text box names an existing file. That check runs on every text change,
 * including the one the browse dialog makes. Each editor goes through ShowEditor, which disposes
 * it once its dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MiviNia
{
    public class FormStart : Form
    {
        private Label label1;
        private TextBox tbFile;
        private Button btBrowse;
        private Button btEditPrez;
        private Button btEdit;
        private Button btSubtitle;
        private OpenFileDialog openDialog;

        private IContainer components = null;

        public FormStart()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            tbFile = new TextBox();
            btBrowse = new Button();
            btEditPrez = new Button();
            btEdit = new Button();
            btSubtitle = new Button();
            openDialog = new OpenFileDialog();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 17);
            label1.Name = "label1";
            label1.Size = new Size(85, 13);
            label1.TabIndex = 0;
            label1.Text = "Prezentáció:";
            // 
            // tbFile
            // 
            tbFile.Location = new Point(100, 14);
            tbFile.Name = "tbFile";
            tbFile.Size = new Size(330, 20);
            tbFile.TabIndex = 1;
            tbFile.TextChanged += new EventHandler(tbFile_TextChanged);
            // 
            // btBrowse
            // 
            btBrowse.Location = new Point(440, 12);
            btBrowse.Name = "btBrowse";
            btBrowse.Size = new Size(90, 23);
            btBrowse.TabIndex = 2;
            btBrowse.Text = "&Tallózás...";
            btBrowse.UseVisualStyleBackColor = true;
            btBrowse.Click += new EventHandler(btBrowse_Click);
            // 
            // btEditPrez
            // 
            btEditPrez.Location = new Point(12, 50);
            btEditPrez.Enabled = false;
            btEditPrez.Name = "btEditPrez";
            btEditPrez.Size = new Size(166, 23);
            btEditPrez.TabIndex = 3;
            btEditPrez.Text = "Teljes &szerkesztő";
            btEditPrez.UseVisualStyleBackColor = true;
            btEditPrez.Click += new EventHandler(btEditPrez_Click);
            // 
            // btEdit
            // 
            btEdit.Location = new Point(188, 50);
            btEdit.Enabled = false;
            btEdit.Name = "btEdit";
            btEdit.Size = new Size(166, 23);
            btEdit.TabIndex = 4;
            btEdit.Text = "&Cím, jegyzet, tartalom";
            btEdit.UseVisualStyleBackColor = true;
            btEdit.Click += new EventHandler(btEdit_Click);
            // 
            // btSubtitle
            // 
            btSubtitle.Location = new Point(364, 50);
            btSubtitle.Enabled = false;
            btSubtitle.Name = "btSubtitle";
            btSubtitle.Size = new Size(166, 23);
            btSubtitle.TabIndex = 5;
            btSubtitle.Text = "&Feliratozó";
            btSubtitle.UseVisualStyleBackColor = true;
            btSubtitle.Click += new EventHandler(btSubtitle_Click);
            // 
            // FormStart
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(542, 87);
            Controls.Add(btSubtitle);
            Controls.Add(btEdit);
            Controls.Add(btEditPrez);
            Controls.Add(btBrowse);
            Controls.Add(tbFile);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "FormStart";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Előadásszerkesztő";
            ResumeLayout(false);
            PerformLayout();
        }

        private void btBrowse_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the typed path as it was.
            if (openDialog.ShowDialog(this) == DialogResult.OK)
                tbFile.Text = openDialog.FileName;
        }

        private void tbFile_TextChanged(object sender, EventArgs e)
        {
            // The editors open only an existing file.
            btEditPrez.Enabled = btEdit.Enabled = btSubtitle.Enabled = File.Exists(tbFile.Text);
        }

        /// <summary>
        /// Mono raises Load while it creates a shown form's window, before the form knows its
        /// thread, so an editor's Invoke from its loading thread would run on that thread.
        /// Creating the handle before showing the form lets the Invoke come back here.
        /// </summary>
        private void ShowEditor(Form editor)
        {
            // The using disposes the editor when ShowDialog returns, because a form shown modally
            // is only hidden, not disposed, when it closes.
            using (editor)
            {
                IntPtr handle = editor.Handle;
                editor.ShowDialog(this);
            }
        }

        private void btEditPrez_Click(object sender, EventArgs e)
        {
            ShowEditor(new FEditPrez(tbFile.Text));
        }

        private void btEdit_Click(object sender, EventArgs e)
        {
            ShowEditor(new FEdit(tbFile.Text));
        }

        private void btSubtitle_Click(object sender, EventArgs e)
        {
            ShowEditor(new FSubtitle(tbFile.Text));
        }
    }
}
