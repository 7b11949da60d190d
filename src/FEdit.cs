/*
 * Edits the metadata stored in one video file. On load, Helper.GetVideoInfo reads an XML element
 * from the file, which fills the title box, the notes box and a list of TOCEntry objects built
 * from each child of its TOC element. The name, start and duration boxes and the slider change the
 * selected entry in place, and each change re-sorts the list. The same xroot element is updated on
 * save with the title, notes and each entry's data element, then written back through
 * Helper.SaveXml.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;

namespace MiviNia
{
    public class FEdit : Form
    {
        private Button btSave;
        private TextBox tbTitle;
        private Label label1;
        private ListBox2 lbTOC;
        private TextBox tbNotes;
        private TextBox tbEName;
        private TextBox tbEStart;
        private TextBox tbEDuration;
        private Button btCancel;
        private Label label2;
        private TrackBar tbPosition;
        private Button btEAdd;
        private Button btEDelete;
        private Label label3;

        private IContainer components = null;

        public readonly string filename;
        public XElement xroot = null;
        /// <summary>
        /// The entry currently shown in the editor boxes; the selection handler returns early when
        /// the selected entry is this one, so the boxes are not refilled for it.
        /// </summary>
        private TOCEntry lastentry = null;

        public FEdit(string filename)
        {
            this.filename = filename;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FEdit));
            btSave = new Button();
            tbTitle = new TextBox();
            label1 = new Label();
            tbNotes = new TextBox();
            tbEName = new TextBox();
            tbEStart = new TextBox();
            tbEDuration = new TextBox();
            btCancel = new Button();
            label2 = new Label();
            tbPosition = new TrackBar();
            btEAdd = new Button();
            btEDelete = new Button();
            lbTOC = new ListBox2();
            label3 = new Label();
            ((ISupportInitialize)tbPosition).BeginInit();
            SuspendLayout();
            // 
            // btSave
            // 
            btSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btSave.Location = new Point(549, 12);
            btSave.Name = "btSave";
            btSave.Size = new Size(75, 23);
            btSave.TabIndex = 1;
            btSave.Text = "&Mentés";
            btSave.UseVisualStyleBackColor = true;
            btSave.Click += new EventHandler(btSave_Click);
            // 
            // tbTitle
            // 
            tbTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbTitle.Location = new Point(66, 15);
            tbTitle.Name = "tbTitle";
            tbTitle.Size = new Size(385, 20);
            tbTitle.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 17);
            label1.Name = "label1";
            label1.Size = new Size(29, 13);
            label1.TabIndex = 3;
            label1.Text = "Cím:";
            // 
            // tbNotes
            // 
            tbNotes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbNotes.Location = new Point(12, 318);
            tbNotes.Multiline = true;
            tbNotes.Name = "tbNotes";
            tbNotes.Size = new Size(693, 180);
            tbNotes.TabIndex = 5;
            // 
            // tbEName
            // 
            tbEName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tbEName.Location = new Point(470, 62);
            tbEName.Name = "tbEName";
            tbEName.Size = new Size(235, 20);
            tbEName.TabIndex = 6;
            tbEName.TextChanged += new EventHandler(tbEName_TextChanged);
            // 
            // tbEStart
            // 
            tbEStart.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tbEStart.Location = new Point(470, 88);
            tbEStart.Name = "tbEStart";
            tbEStart.Size = new Size(100, 20);
            tbEStart.TabIndex = 7;
            tbEStart.TextChanged += new EventHandler(tbETime_TextChanged);
            // 
            // tbEDuration
            // 
            tbEDuration.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tbEDuration.Location = new Point(605, 88);
            tbEDuration.Name = "tbEDuration";
            tbEDuration.Size = new Size(100, 20);
            tbEDuration.TabIndex = 8;
            tbEDuration.TextChanged += new EventHandler(tbETime_TextChanged);
            // 
            // btCancel
            // 
            btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btCancel.Location = new Point(630, 12);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(75, 23);
            btCancel.TabIndex = 9;
            btCancel.Text = "Mé&gsem";
            btCancel.UseVisualStyleBackColor = true;
            btCancel.Click += new EventHandler(btCancel_Click);
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Location = new Point(12, 302);
            label2.Name = "label2";
            label2.Size = new Size(58, 13);
            label2.TabIndex = 10;
            label2.Text = "Jegyzetek:";
            // 
            // tbPosition
            // 
            tbPosition.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbPosition.Enabled = false;
            tbPosition.Location = new Point(15, 254);
            tbPosition.Name = "tbPosition";
            tbPosition.Size = new Size(690, 45);
            tbPosition.TabIndex = 11;
            tbPosition.Scroll += new EventHandler(tbPosition_Scroll);
            // 
            // btEAdd
            // 
            btEAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btEAdd.Location = new Point(470, 225);
            btEAdd.Name = "btEAdd";
            btEAdd.Size = new Size(100, 23);
            btEAdd.TabIndex = 12;
            btEAdd.Text = "&Hozzáadás";
            btEAdd.UseVisualStyleBackColor = true;
            btEAdd.Click += new EventHandler(btEAdd_Click);
            // 
            // btEDelete
            // 
            btEDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btEDelete.Location = new Point(605, 225);
            btEDelete.Name = "btEDelete";
            btEDelete.Size = new Size(75, 23);
            btEDelete.TabIndex = 13;
            btEDelete.Text = "&Törlés";
            btEDelete.UseVisualStyleBackColor = true;
            btEDelete.Click += new EventHandler(btEDelete_Click);
            // 
            // lbTOC
            // 
            lbTOC.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lbTOC.DisplayMember = "Name";
            lbTOC.FormattingEnabled = true;
            lbTOC.Location = new Point(15, 62);
            lbTOC.Name = "lbTOC";
            lbTOC.Size = new Size(436, 186);
            lbTOC.TabIndex = 4;
            lbTOC.SelectedIndexChanged += new EventHandler(lbTOC_SelectedIndexChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 46);
            label3.Name = "label3";
            label3.Size = new Size(87, 13);
            label3.TabIndex = 14;
            label3.Text = "Tartalomjegyzék:";
            // 
            // FEdit
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(717, 510);
            Controls.Add(label3);
            Controls.Add(btEDelete);
            Controls.Add(btEAdd);
            Controls.Add(tbPosition);
            Controls.Add(label2);
            Controls.Add(btCancel);
            Controls.Add(tbEDuration);
            Controls.Add(tbEStart);
            Controls.Add(tbEName);
            Controls.Add(tbNotes);
            Controls.Add(lbTOC);
            Controls.Add(label1);
            Controls.Add(tbTitle);
            Controls.Add(btSave);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(733, 540);
            Name = "FEdit";
            Text = "Szerkesztés";
            Load += new EventHandler(FEdit_Load);
            ((ISupportInitialize)tbPosition).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void FEdit_Load(object sender, EventArgs e)
        {
            using (FileStream stream = File.OpenRead(filename))
            {
                xroot = Helper.GetVideoInfo(stream).Xml;
                if (xroot != null)
                {
                    tbTitle.Text = (string)xroot.Element("title");
                    // Notes are stored with bare "\n" line ends, but a multiline TextBox needs
                    // "\r\n"; the save handler converts them back. Missing notes become an empty
                    // box.
                    tbNotes.Text = ((string)xroot.Element("notes") ?? "").Replace("\n", "\r\n");

                    lbTOC.Items.Clear();
                    XElement toc = xroot.Element("TOC");
                    if (toc != null)
                        foreach (TOCEntry item in from x in toc.Elements() select new TOCEntry(x))
                            lbTOC.Items.Add(item);

                    // The slider spans from zero to the end of the last entry in file order, in
                    // whole seconds. For example, a start of 00:10:00 and a duration of 00:00:30
                    // give a Maximum of 630. With no entries, the slider keeps its default range.
                    if (lbTOC.Items.Count > 0)
                    {
                        TOCEntry item = (TOCEntry)lbTOC.Items[lbTOC.Items.Count - 1];
                        tbPosition.Minimum = 0;
                        tbPosition.Maximum = (int)(item.Start.TotalSeconds + item.Duration.TotalSeconds);
                    }
                }
            }
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // A file without metadata, or metadata without a TOC element, gets them here, as
            // loading accepts both.
            if (xroot == null)
                xroot = new XElement("prez");
            xroot.SetElementValue("title", tbTitle.Text);
            xroot.SetElementValue("notes", tbNotes.Text.Replace("\r\n", "\n"));
            
            if (xroot.Element("TOC") == null)
                xroot.Add(new XElement("TOC"));
            // Old children are removed before the list is added, so the saved TOC holds exactly
            // the list's entries, in the list's current order.
            xroot.Element("TOC").RemoveNodes();
            xroot.Element("TOC").Add(from x in lbTOC.Items.Cast<TOCEntry>() select x.data);

            Helper.SaveXml(filename, xroot);
            Close();
        }

        private void lbTOC_SelectedIndexChanged(object sender, EventArgs e)
        {
            TOCEntry item = lbTOC.SelectedItem as TOCEntry;
            if (lastentry == item)
                return;
            lastentry = item;

            if (item == null)
            {
                tbEName.Text = "";
                tbEStart.Text = "";
                tbEDuration.Text = "";

                tbEName.Enabled = false;
                tbEStart.Enabled = false;
                tbEDuration.Enabled = false;
                btEDelete.Enabled = false;
            }
            else
            {
                tbEName.Text = item.Name;
                tbEStart.Text = item.Start.ToString();
                tbEDuration.Text = item.Duration.ToString();

                tbEName.Enabled = true;
                // Slide entries can only be renamed. Their start, duration, slider and delete
                // button stay disabled.
                tbEStart.Enabled = (item.Type != "slide");
                tbEDuration.Enabled = (item.Type != "slide");

                // The slider's Value must stay between Minimum and Maximum, so an entry typed or
                // loaded outside the end computed on load shows at the nearest end of the slider.
                tbPosition.Value = Math.Max(tbPosition.Minimum, Math.Min(tbPosition.Maximum, (int)item.Start.TotalSeconds));
                tbPosition.Enabled = (item.Type != "slide");
                btEDelete.Enabled = (item.Type != "slide");
            }
        }

        private void tbEName_TextChanged(object sender, EventArgs e)
        {
            TOCEntry item = lbTOC.SelectedItem as TOCEntry;
            if (item == null)
                return;
            item.Name = ((TextBox)sender).Text;
            SortItems();
        }

        private void tbETime_TextChanged(object sender, EventArgs e)
        {
            TOCEntry item = lbTOC.SelectedItem as TOCEntry;
            TimeSpan value;
            // Text that does not parse, such as a half-typed "00:1", is ignored, and the entry
            // keeps its last valid value. With the invariant culture, "00:01:30" reads as 90
            // seconds.
            if (item == null || !TimeSpan.TryParse(((TextBox)sender).Text, CultureInfo.InvariantCulture, out value))
                return;
            if (sender == tbEStart)
                item.Start = value;
            else
                item.Duration = value;
            SortItems();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tbPosition_Scroll(object sender, EventArgs e)
        {
            TOCEntry item = lbTOC.SelectedItem as TOCEntry;
            if (item == null)
                return;
            // The slider moves the start in whole seconds. Setting the start box raises its
            // TextChanged handler, which re-sorts the list.
            item.Start = TimeSpan.FromSeconds(tbPosition.Value);
            tbEStart.Text = item.Start.ToString();
        }

        private void btEAdd_Click(object sender, EventArgs e)
        {
            // A new entry is a bookmark element placed at the slider's current second, with zero
            // duration.
            TOCEntry item = new TOCEntry(new XElement("bookmark"));
            item.Name = "";
            item.Start = TimeSpan.FromSeconds(tbPosition.Value);
            item.Duration = TimeSpan.Zero;
            lbTOC.Items.Add(item);

            // The entry is selected before sorting, so SortItems keeps it selected at its new
            // place.
            lbTOC.SelectedItem = item;
            tbEName.Focus();
            SortItems();
        }

        private void btEDelete_Click(object sender, EventArgs e)
        {
            TOCEntry item = lbTOC.SelectedItem as TOCEntry;
            if (item == null)
                return;
            lbTOC.Items.Remove(item);
            // Clearing the selection empties and disables the editor boxes through the selection
            // handler.
            lbTOC.SelectedIndex = -1;
            SortItems();
        }

        /// <summary>
        /// Orders entries by start, with equal starts ordered by duration. The stable sort keeps
        /// the earlier order for full ties. The list is rebuilt between BeginUpdate and EndUpdate,
        /// and the previously selected object is reselected because Clear drops the selection.
        /// </summary>
        private void SortItems()
        {
            lbTOC.BeginUpdate();
            object selected = lbTOC.SelectedItem;
            TOCEntry[] list = lbTOC.Items.Cast<TOCEntry>().OrderBy(x => x.Start).ThenBy(x => x.Duration).ToArray();
            lbTOC.Items.Clear();
            lbTOC.Items.AddRange(list);
            lbTOC.SelectedItem = selected;
            lbTOC.EndUpdate();
        }
    }
}
