/*
 * Opens a container file, copies its MP4 stream to a temp file on a pool thread, and lets the user
 * time and edit subtitle lines against the playing video before writing them back into the file's
 * XML. CopyVideo reads the XML and stream layout through Helper.GetVideoInfo and returns the temp
 * path with the parsed items, which the load handler installs on the UI thread. Items is bound to
 * the list box, and currentItem marks the entry being edited; null means a new line is being
 * recorded. Key handlers on both text boxes, also driven by the buttons, control playback and
 * commit lines, and the save handler rebuilds the subtitles element from Items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace MiviNia
{
    public partial class FSubtitle : Form
    {
        public readonly string filename;
        /// <summary>
        /// Set by CopyVideo on the pool thread and edited in place by btSave_Click, so saving
        /// depends on the copy having finished.
        /// </summary>
        public XElement xroot;

        /// <summary>
        /// Item loaded by a list double-click; while null, Return adds a new item instead of
        /// updating this one.
        /// </summary>
        private SubtitleItem currentItem = null;
        /// <summary>
        /// Bound to lbTexts in the constructor, so adds, removes and sorts show up in the list.
        /// </summary>
        public SubtitleItems Items = new SubtitleItems();

	/// <summary>
	/// Item1 is the language code, used as the key on items and as an attribute name on the
	/// subtitles element; Item2 is the name shown in both combo boxes.
	/// </summary>
	public Tuple<string, string>[] Languages = new Tuple<string, string>[] { Tuple.Create("en", "English"), Tuple.Create("de", "Deutsch"), Tuple.Create("fr", "Français"), Tuple.Create("hu", "Magyar") };

        public FSubtitle(string filename)
        {
            this.filename = filename;
            InitializeComponent();

            lbTexts.DataSource = Items;
        }

        private void FSubtitle_Load(object sender, EventArgs e)
        {
            // Only the progress bar shows until the copy finishes.
            paMain.Visible = false;
            pbCopy.Visible = true;

	    // cbBaseLang is filled item by item and defaults to the "hu" entry, while cbLang is bound
	    // to the same array and starts at its first entry, "en".
	    cbBaseLang.Items.Clear();
	    cbBaseLang.Items.AddRange(Languages);
	    cbBaseLang.DisplayMember = "Item2";
	    cbBaseLang.SelectedItem = Languages.FirstOrDefault(x => x.Item1 == "hu");

	    cbLang.DataSource = Languages;
	    cbLang.DisplayMember = "Item2";
	    cbLang.SelectedIndex = 0;

            // The copy runs on a pool thread to keep the form responsive; the panel stays hidden
            // until Invoke hands the result back to the UI thread. A file that can't be read is
            // refused there, as in the full editor, and a window closed during the copy has no
            // handle left to take the result.
            ThreadPool.QueueUserWorkItem(o =>
            {
                // data stays null if CopyVideo throws for any reason, and the UI callback treats
                // that as an unreadable file.
                Tuple<string, List<SubtitleItem>> data;
                try
                {
                    data = this.CopyVideo();
                }
                catch
                {
                    data = null;
                }
                try
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        if (data == null)
                        {
                            MessageBox.Show("Hibás fájl!");
                            Close();
                            return;
                        }
                        paMain.Visible = true;
                        pbCopy.Visible = false;
                        // autoStart is turned off before URL is set, so loading the temp file
                        // doesn't start playback.
                        mediaPlayer.settings.autoStart = false;
                        mediaPlayer.URL = data.Item1;
                        Items.Clear();
                        Items.AddRange(data.Item2);
                    });
                }
                catch (InvalidOperationException) when (!IsHandleCreated)
                {
                }
            }, null);
        }

        /// <summary>
        /// Holds every temp path handed out by CopyVideo across all instances, for deletion on
        /// exit; opening the same source twice adds only one entry.
        /// </summary>
        private static HashSet<string> TempFiles = new HashSet<string>();

        /// <summary>
        /// Parses any "t" elements under subtitles into items, then copies the MP4 stream's bytes
        /// from its Offset into the temp file named by TempFileFor. A temp file that already has
        /// exactly the stream's length is reused without copying. The lock is there because this
        /// runs on a pool thread.
        /// </summary>
        public Tuple<string, List<SubtitleItem>> CopyVideo()
        {
            using (var fs = File.OpenRead(filename))
            {
                var videoinfo = Helper.GetVideoInfo(fs);
                xroot = videoinfo.Xml;

	        var subItems = new List<SubtitleItem>();
		var xsubs = xroot.Element("subtitles");
		if (xsubs != null) subItems.AddRange(xsubs.Elements("t").Select(x => new SubtitleItem(x)));
		
                var stream = videoinfo.Streams.FirstOrDefault(x => x.MimeType == "video/mp4");
                fs.Position = stream.Offset;
                var fn = TempFileFor(this.filename, ".mp4");
                lock (TempFiles)
                    TempFiles.Add(fn);
                var fiTemp = new FileInfo(fn);
                // Only the length is compared, so an existing file of the right size counts as a
                // finished copy.
                if (fiTemp.Exists && fiTemp.Length == stream.Length) return Tuple.Create(fn, subItems);

                {
                    // Copies at most Length bytes in 1 MiB chunks; for example, a 2,500,000-byte
                    // stream takes reads of 1,048,576, 1,048,576 and 402,848. A read of 0 or less
                    // ends the loop early, and the shorter file then fails the length check next
                    // time and is copied again.
                    int left = stream.Length;
                    using (var fso = File.Create(fn))
                    {
                        var buf = new byte[1048576];
                        while (left > 0)
                        {
                            int r = fs.Read(buf, 0, Math.Min(left, buf.Length));
                            if (r <= 0) break;
			    fso.Write(buf, 0, r);
                            left -= r;
                        }
                    }
                }
                return Tuple.Create(fn, subItems);
            }
        }

        /// <summary>
        /// The name depends only on the MD5 hex of s, so the same source path always maps to the
        /// same temp file, which is what lets CopyVideo reuse it.
        /// </summary>
        public string TempFileFor(string s, string ext)
        {
            return Path.Combine(Path.GetTempPath(), "VPrez-" + Misc.MD5HashHex(s) + ext);
        }

        /// <summary>
        /// RemoveAll drops the old children and attributes of subtitles; the element is created if
        /// it is missing. The base language code goes into "__", along with a code-to-name
        /// attribute for that language.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
	    var xst = xroot.Element("subtitles");
	    if (xst != null) xst.RemoveAll();
	    else
	    {
	        xst = new XElement("subtitles");
		xroot.Add(xst);
	    }
	
	    var selBaseLang = (Tuple<string, string>)cbBaseLang.SelectedItem;
	    xst.SetAttributeValue("__", selBaseLang.Item1);
	    xst.SetAttributeValue(selBaseLang.Item1, selBaseLang.Item2);

	    // Every element name found in any item's data, except "__", gets an attribute naming its
	    // language; for example "de" yields de="Deutsch", and a code with no name in Languages is
	    // used as its own value.
	    foreach (var item in Items.SelectMany(x => x.data.Elements()).Select(x => x.Name.LocalName).Where(x => x != "__").Distinct())
	    {
	        xst.SetAttributeValue(item, (Languages.FirstOrDefault(x => x.Item1 == item).NullSafe(x => x.Item2) ?? item));
	    }
	
	    // Items are written in Start order, whatever order the list shows.
	    xst.Add(Items.OrderBy(x => x.Start).Select(x => x.data));
	
            Helper.SaveXml(this.filename, xroot);
            this.Close();
        }

        /// <summary>
        /// Resumes playback at the End of the last item in list order, or at 0 if there are none,
        /// and ResetSub(true) stamps that position as the new start.
        /// </summary>
        private void btRecord_Click(object sender, EventArgs e)
        {
            var lastItm = Items.LastOrDefault();
            this.mediaPlayer.Ctlcontrols.currentPosition = lastItm == null ? 0 : lastItm.End.TotalSeconds;
            this.mediaPlayer.Ctlcontrols.play();
            ResetSub(true);
        }

        /// <summary>
        /// Clears currentItem and the edit fields, so the next Return creates a new item. With
        /// start set, tbStart takes the current position (75.5 s becomes 00:01:15.5000000) and
        /// focus goes to tbText2 or tbText.
        /// </summary>
        private void ResetSub(bool start = false, bool focusText2 = false)
        {
            currentItem = null;
            tbText.Text = "";
            tbStart.Text = start ? TimeSpan.FromSeconds(mediaPlayer.Ctlcontrols.currentPosition).ToString() : "";
            tbEnd.Text = "";
            if (start)
            {
	        if (focusText2)	tbText2.Focus();
		else tbText.Focus();
	    }
        }

        /// <summary>
        /// Shows the first item in list order whose half-open range [Start, End) contains the
        /// position. For example, with items 1–3 s and 3–5 s, the second one shows at 3.0 s.
        /// ToArray makes a snapshot before the loop.
        /// </summary>
        private void tmrSubtitle_Tick(object sender, EventArgs e)
        {
            double pos = mediaPlayer.Ctlcontrols.currentPosition;
            SubtitleItem sitm = null;
            foreach (var itm in Items.ToArray())
            {
                if (itm.Start.TotalSeconds <= pos && itm.End.TotalSeconds > pos)
                {
                    sitm = itm; break;
                }
            }
            label1.Text = sitm == null ? "" : sitm.Text;
        }

        private void mediaPlayer_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            // The overlay timer runs only while playing.
            if (e.newState == (int)WMPLib.WMPPlayState.wmppsPlaying) tmrSubtitle.Enabled = true;
            else tmrSubtitle.Enabled = false;
        }

        /// <summary>
        /// Only the item being edited has its translation reloaded; while recording, tbText2 keeps
        /// whatever was typed.
        /// </summary>
        private void cbLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentItem != null)
	    {
	        var sellang = (Tuple<string, string>)cbLang.SelectedItem;
		if (sellang != null) tbText2.Text = currentItem[sellang.Item1];
	    }
        }

        /// <summary>
        /// Re-sorts Items after an edit has changed an item's Start.
        /// </summary>
        private void sortTexts()
        {
            // Mono's ListBox drops its selection when the list is reset; it is put back.
            int selected = lbTexts.SelectedIndex;
            Items.Sort();
            lbTexts.SelectedIndex = selected;
        }

        /// <summary>
        /// Shared by both text boxes and by the three buttons. Left replays from tbStart (0 if it
        /// doesn't parse), Down pauses, Right plays, and Return commits the line.
        /// </summary>
        private void tbText_KeyUp(object sender, KeyEventArgs e)
        {
            TimeSpan timeStart;
            if (!TimeSpan.TryParse(tbStart.Text, out timeStart)) timeStart = TimeSpan.Zero;
            double wstart = timeStart.TotalSeconds;

            double wend;

            if (e.KeyData == Keys.Left)
            {
                mediaPlayer.Ctlcontrols.currentPosition = wstart;
                this.mediaPlayer.Ctlcontrols.play();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyData == Keys.Down)
            {
                this.mediaPlayer.Ctlcontrols.pause();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyData == Keys.Right)
            {
                this.mediaPlayer.Ctlcontrols.play();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyData == Keys.Return)
            {
                // A new line ends at the position where Return was pressed; an edited item keeps
                // its End, and only its Text and Start change.
                wend = mediaPlayer.Ctlcontrols.currentPosition;
                // A blank tbText saves nothing, but the step to the next line below still runs.
                if (!string.IsNullOrWhiteSpace(tbText.Text))
	        {
		    SubtitleItem curTi;
                    if (currentItem == null)
		    {
		        curTi = new SubtitleItem()
		        {
		            Start = TimeSpan.FromSeconds(wstart),
		            End = TimeSpan.FromSeconds(wend),
		            Text = tbText.Text
		        };
		        Items.Add(curTi);
		    }
		    else
		    {
		        curTi = currentItem;
		        currentItem.Text = tbText.Text;
	    	        currentItem.Start = TimeSpan.FromSeconds(wstart);
                        sortTexts();
		    }
                    var sellang = (Tuple<string, string>)cbLang.SelectedItem;
                    // tbText2 is stored under the selected language code, even when it is empty.
                    if (sellang != null) curTi[sellang.Item1] = tbText2.Text;
                }
                // While recording, the next line starts where this one ended; Return at 12.4 s
                // sets tbStart to 00:00:12.4000000.
                if (currentItem == null)
                {
                    wstart = mediaPlayer.Ctlcontrols.currentPosition;
                    tbStart.Text = TimeSpan.FromSeconds(wstart).ToString();
                    tbText.Text = "";
		    tbText2.Text = "";
                }
                else
                {
                    // When editing, Return loads the next list entry as if it were double-clicked,
                    // passing sender on so focus stays in tbText2 if that box sent the key; at the
                    // last entry nothing moves.
                    if (lbTexts.SelectedIndex + 1 < Items.Count)
                    {
                        lbTexts.SelectedIndex += 1;
                        lbTexts_DoubleClick(sender, new EventArgs());
                    }
                }
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// currentItem is set last because ResetSub clears it.
        /// </summary>
        private void lbTexts_DoubleClick(object sender, EventArgs e)
        {
            var sitm = lbTexts.SelectedItem as SubtitleItem;
            if (sitm == null) return;

            ResetSub(true, sender == tbText2);
            tbText.Text = sitm.Text;
            tbStart.Text = sitm.Start.ToString();
            tbEnd.Text = sitm.End.ToString();
	    var sellang = (Tuple<string, string>)cbLang.SelectedItem;
	    if (sellang != null) tbText2.Text = sitm[sellang.Item1];
            currentItem = sitm;
        }

        /// <summary>
        /// Marks the three playback keys as handled already on key down, so the text box doesn't
        /// act on them while KeyUp uses them for playback.
        /// </summary>
        private void tbText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Left || e.KeyData == Keys.Down || e.KeyData == Keys.Right)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The buttons reuse the key handler with made-up arrow keys, so Left replays from tbStart
        /// just as the key does.
        /// </summary>
        private void btLeft_Click(object sender, EventArgs e)
        {
            tbText_KeyUp(sender, new KeyEventArgs(Keys.Left));
        }

        private void btPause_Click(object sender, EventArgs e)
        {
            tbText_KeyUp(sender, new KeyEventArgs(Keys.Down));
        }

        private void btPlay_Click(object sender, EventArgs e)
        {
            tbText_KeyUp(sender, new KeyEventArgs(Keys.Right));
        }

        private void btDel_Click(object sender, EventArgs e)
        {
            // While recording there is no loaded item, so the button does nothing.
            if (currentItem == null) return;
            Items.Remove(currentItem);
            currentItem = null;
            ResetSub();
        }

        /// <summary>
        /// Runs once per process, before the first form is created, so the exit cleanup is
        /// subscribed only once.
        /// </summary>
        static FSubtitle()
        {
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
        }

        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // The extracted temp copies are removed when the application exits.
            foreach (string tempfile in TempFiles)
                File.Delete(tempfile);
        }
    }
}
