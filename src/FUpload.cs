/*
 * A dialog that shows a presentation's title and file and, on the upload button, sends the file
 * once while a progress bar follows the transfer. The click handler reads the whole file into
 * memory, starts an asynchronous upload and returns. Two lambda handlers then run as the upload
 * progresses and ends, and they share the client and the form's controls. The upload button stays
 * disabled from the click until completion, so a second upload can't start over the first. On
 * failure the button is enabled again for a retry, and on success the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace MiviNia
{
    /// <summary>
    /// Sends a saved presentation to the course site's upload service, named by the "UploadUrl"
    /// setting, as an HTTP POST of the file's bytes with the title as a query parameter.
    /// </summary>
    public class FUpload : Form
    {
        private Label label1;
        private Label lbTitle;
        private Label label2;
        private Label lbFile;
        private ProgressBar pbUpload;
        private Button btUpload;
        private Button btClose;

        private IContainer components = null;

        public readonly string title;
        public readonly string filename;

        public FUpload(string title, string filename)
        {
            this.title = title;
            this.filename = filename;
            InitializeComponent();
            lbTitle.Text = title;
            lbFile.Text = filename;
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
            lbTitle = new Label();
            label2 = new Label();
            lbFile = new Label();
            pbUpload = new ProgressBar();
            btUpload = new Button();
            btClose = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(29, 13);
            label1.TabIndex = 0;
            label1.Text = "Cím:";
            // 
            // lbTitle
            // 
            lbTitle.AutoEllipsis = true;
            lbTitle.Location = new Point(66, 15);
            lbTitle.Name = "lbTitle";
            lbTitle.Size = new Size(400, 13);
            lbTitle.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 38);
            label2.Name = "label2";
            label2.Size = new Size(29, 13);
            label2.TabIndex = 2;
            label2.Text = "Fájl:";
            // 
            // lbFile
            // 
            lbFile.AutoEllipsis = true;
            lbFile.Location = new Point(66, 38);
            lbFile.Name = "lbFile";
            lbFile.Size = new Size(400, 13);
            lbFile.TabIndex = 3;
            // 
            // pbUpload
            // 
            pbUpload.Location = new Point(15, 64);
            pbUpload.Name = "pbUpload";
            pbUpload.Size = new Size(451, 23);
            pbUpload.TabIndex = 4;
            // 
            // btUpload
            // 
            btUpload.Location = new Point(280, 98);
            btUpload.Name = "btUpload";
            btUpload.Size = new Size(100, 23);
            btUpload.TabIndex = 5;
            btUpload.Text = "&Feltöltés";
            btUpload.UseVisualStyleBackColor = true;
            btUpload.Click += new EventHandler(btUpload_Click);
            // 
            // btClose
            // 
            btClose.Location = new Point(391, 98);
            btClose.Name = "btClose";
            btClose.Size = new Size(75, 23);
            btClose.TabIndex = 6;
            btClose.Text = "&Bezárás";
            btClose.UseVisualStyleBackColor = true;
            btClose.Click += new EventHandler(btClose_Click);
            // 
            // FUpload
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(478, 133);
            Controls.Add(btClose);
            Controls.Add(btUpload);
            Controls.Add(pbUpload);
            Controls.Add(lbFile);
            Controls.Add(label2);
            Controls.Add(lbTitle);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FUpload";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Feltöltés CooSpace-be";
            ResumeLayout(false);
            PerformLayout();
        }

        private void btUpload_Click(object sender, EventArgs e)
        {
            btUpload.Enabled = false;
            pbUpload.Value = 0;
            // EscapeDataString turns spaces, ampersands and non-ASCII letters in the title into
            // percent escapes, so the whole title stays one query value.
            string url = ConfigurationManager.AppSettings["UploadUrl"] + "?title=" + Uri.EscapeDataString(title);
            WebClient client = new WebClient();
            // The events arrive on the UI thread, since the upload was started from it.
            client.UploadProgressChanged += (s, ev) =>
            {
                // The guard skips the update while the total is not known. Otherwise the division
                // gives the percentage, for example 250 of 1000 bytes sent gives 25.
                if (ev.TotalBytesToSend > 0)
                    pbUpload.Value = (int)(100 * ev.BytesSent / ev.TotalBytesToSend);
            };
            client.UploadDataCompleted += (s, ev) =>
            {
                client.Dispose();
                btUpload.Enabled = true;
                if (ev.Error != null)
                {
                    MessageBox.Show(this, "A feltöltés nem sikerült: " + ev.Error.Message, Text);
                    return;
                }
                pbUpload.Value = 100;
                MessageBox.Show(this, "A feltöltés sikeres volt.", Text);
                Close();
            };
            client.UploadDataAsync(new Uri(url), "POST", File.ReadAllBytes(filename));
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
