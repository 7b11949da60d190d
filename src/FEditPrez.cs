/*
 * Edits one presentation file. On load it reads the embedded XML metadata (title, notes, TOC,
 * subtitles) through Helper.GetVideoInfo, then a pool thread extracts the MP4 stream to a temp
 * file and hands the path and the subtitle list back to the UI thread for the player and the bound
 * Items list. The TOC tab, the subtitle tab (keyboard-driven fast recording plus a per-item
 * editor) and the translation tab all steer the same player position, and the last two share the
 * currentItem field and the same SubtitleItem objects. Save rewrites the subtitles, title, notes
 * and TOC of xroot and stores it with Helper.SaveXml. Temp video copies are recorded in a static
 * set and deleted when the application exits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace MiviNia
{
    public partial class FEditPrez : Form
    {
        /// <summary>
        /// Path of the presentation file; CopyVideo opens it again, Save writes back to it, and
        /// upload and export take it as their source.
        /// </summary>
        public readonly string filename;
        /// <summary>
        /// Metadata root. Load sets it, CopyVideo sets it again from the pool thread, and
        /// buttonSave_Click edits it in place before writing it out.
        /// </summary>
        public XElement xroot;
        /// <summary>
        /// Bound as lbTexts' data source in the constructor, so every Add, Remove, Sort or Clear on
        /// this list changes what the subtitle list box shows and selects.
        /// </summary>
        public SubtitleItems Items = new SubtitleItems();
        /// <summary>
        /// Code and display-name pairs. Item1 is the key for per-language text on a SubtitleItem
        /// and the attribute name on the saved subtitles element; Item2 is what the combo boxes
        /// show.
        /// </summary>
        public Tuple<string, string>[] Languages = new Tuple<string, string>[]
        {
            Tuple.Create("en", "English"),
            Tuple.Create("de", "Deutsch"),
            Tuple.Create("fr", "Français"),
            Tuple.Create("hu", "Magyar")
        };
        /// <summary>
        /// Subtitle under edit. Null means the next Return creates a new item instead of changing
        /// one. List selections set it, ResetSub and btRecord_Click clear it, and the split case in
        /// tbText_KeyUp sets it to the new item.
        /// </summary>
        private SubtitleItem currentItem;
        /// <summary>
        /// Temp paths are derived from a hash of the source path, so one file maps to one entry;
        /// the set keeps reopened files from being listed twice.
        /// </summary>
        private static HashSet<string> TempFiles = new HashSet<string>();

        /// <summary>
        /// A static constructor runs once per process, so the exit handler is hooked only once
        /// however many editor windows are opened.
        /// </summary>
        static FEditPrez()
        {
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
        }

        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // The extracted temp copies are removed when the application exits.
            foreach (string tempfile in TempFiles)
                File.Delete(tempfile);
        }

        /// <summary>
        /// The path is stored and Items bound before Load runs, so the list box already follows
        /// Items when the pool-thread callback fills it.
        /// </summary>
        public FEditPrez(string filename)
        {
            this.filename = filename;
            InitializeComponent();
            lbTexts.DataSource = Items;
        }

        /// <summary>
        /// Fills the language boxes and reads title, notes and TOC synchronously. Extracting the
        /// video, which may copy a large stream, is left to a pool thread so the window can appear
        /// first.
        /// </summary>
        private void FEditPrez_Load(object sender, EventArgs e)
        {
            cbBaseLang.Items.Clear();
            cbBaseLang.Items.AddRange(Languages);
            cbBaseLang.DisplayMember = "Item2";
            // Hungarian is the default base language; if "hu" were absent from Languages,
            // FirstOrDefault would give null and nothing would be selected.
            cbBaseLang.SelectedItem = Languages.FirstOrDefault(x => x.Item1 == "hu");

            // cbLang is data-bound while cbBaseLang got its own item list above, so the two
            // selections move independently.
            cbLang.DataSource = Languages;
            cbLang.DisplayMember = "Item2";
            cbLang.SelectedIndex = 0;

	        // This open serves only the metadata read; CopyVideo opens the file a second time on
	        // its own thread.
	        using (FileStream fs = File.OpenRead(filename))
	        {
	            try
	            {
                    // Any exception while parsing shows the error and closes, and returning here
                    // keeps the extraction work from being queued for a bad file.
                    xroot = Helper.GetVideoInfo(fs).Xml;
	            }
	            catch
	            {
	                MessageBox.Show("Hibás fájl!");
	                Close();
	                return;
	            }
                

	            // A null Xml leaves the fields empty but still goes on to the extraction below.
	            if (xroot != null)
	            {
	                tbTitle.Text = (string) xroot.Element("title");
	                // Notes are stored with "\n" line ends but a multiline TextBox needs "\r\n";
	                // buttonSave_Click converts them back.
	                tbNotes.Text = ((string) xroot.Element("notes") ?? "").Replace("\n", "\r\n");
	                lbTOC.Items.Clear();
	                var toc = xroot.Element("TOC");

	                if (toc != null)
	                {
	                    // Each TOC child becomes a TOCEntry wrapping that element, in file order;
	                    // the list is first sorted when SortItems runs.
	                    foreach (var t in toc.Elements().Select(x => new TOCEntry(x)))
	                        lbTOC.Items.Add(t);
	                }
	            }
	        }

            //Prepare the video for playback
            ThreadPool.QueueUserWorkItem(o =>
            {
                // Item1 is the temp video path, Item2 the subtitles read from the metadata.
                Tuple<string, List<SubtitleItem>> data;
                try
                {
                    // Any failure in reading or copying becomes null, which the UI-thread callback
                    // reports as a bad file.
                    data = CopyVideo(); 
                }
                catch
                {
                    data = null;
                }
                // The player, the bound Items list and the message are touched only on the UI
                // thread, so the results are marshalled back through Invoke. A window closed
                // during the copy has no handle left to take them.
                try
                {
                    Invoke(new MethodInvoker(() => 
                    {
                        if (data == null)
                        {
                            MessageBox.Show("Hibás fájl!");
                            Close();
                            return;
                        }
                        // With autoStart off, assigning URL only loads the video; playback begins
                        // when the user records or selects something.
                        mediaPlayer.settings.autoStart = false;
                        mediaPlayer.URL = data.Item1;
                        Items.Clear();
                        // The first item added to the bound list becomes its selection; the handler
                        // is detached so that this neither seeks nor fills the editor.
                        lbTexts.SelectedIndexChanged -= lbTexts_SelectedIndexChanged;
                        Items.AddRange(data.Item2);
                        lbTexts.SelectedIndexChanged += lbTexts_SelectedIndexChanged;
                        // With existing subtitles the item editor is shown instead of fast
                        // recording, and the record button reads as continuing.
                        if (Items.Count > 0)
                        {
                            btRecord.Text = "Feliratozás folytatása";
                            groupBoxSubEditor.Visible = true;
                            groupBoxFastRecording.Visible = !groupBoxSubEditor.Visible;

                            // Clearing the selection leaves no item picked until the user picks one.
                            lbTexts.SelectedIndex = -1;
                        }
                    }));
                }
                catch (InvalidOperationException) when (!IsHandleCreated)
                {
                }
            });
        }

        /// <summary>
        /// Re-reads the metadata, turns each "t" child of "subtitles" into a SubtitleItem, then
        /// copies the first stream with MIME type video/mp4 from its offset into a temp file. It
        /// runs on a pool thread and touches no controls, though it reassigns xroot.
        /// </summary>
        public Tuple<string, List<SubtitleItem>>  CopyVideo()
        {
            using (FileStream fs = File.OpenRead(filename))
            {
                VideoInfo vi = Helper.GetVideoInfo(fs);
                xroot = vi.Xml;
                var l = new List<SubtitleItem>();
                var xsub = xroot.Element("subtitles");
                if (xsub != null)
                    l.AddRange(
                        xsub.Elements("t").Select(
                            x => new SubtitleItem(x)
                        )
                    );

                VideoStreamInfo si = vi.Streams.FirstOrDefault(x => x.MimeType == "video/mp4");
                // Moves to the start of the embedded video; the reads below take si.Length bytes
                // from here.
                fs.Position = si.Offset;
                var tempfile = TempFileFor(filename, ".mp4");
                // Each extracted temp path is recorded in a static set shared by all editor
                // windows, whose pool threads may add at the same time.
                lock (TempFiles)
                    TempFiles.Add(tempfile);
                //Prepare the video for playback

                var f = new FileInfo(tempfile);
                // An existing copy is reused when its size equals the stream length; its content
                // is not compared.
                if (f.Exists && f.Length == si.Length)
                    return Tuple.Create(tempfile, l);

                // Bytes still to copy; a 2,500,000-byte stream is read as 1,048,576 + 1,048,576 +
                // 402,848.
                int restlen = si.Length;
                using (FileStream fo = File.Create(tempfile))
                {
                    // 1 MiB copy buffer; each read asks for the smaller of this and the bytes
                    // left.
                    byte[] buffer = new byte[1048576];

                    while (restlen > 0)
                    {
                        int n = fs.Read(buffer, 0, Math.Min(restlen, buffer.Length));
                        // A read of 0 means the source ended early; the loop stops, and the
                        // shorter file then fails the length check above on the next open.
                        if (n <= 0) 
                            break;
                        fo.Write(buffer, 0, n);
                        restlen -= n;
                    }
                }
                return Tuple.Create(tempfile, l);
            }
            
        }

        /// <summary>
        /// The name is "VPrez-", the MD5 hex of the given string, then ext, in the user temp
        /// folder; one path string always gives the same file, so windows on the same file share
        /// one copy.
        /// </summary>
        public string TempFileFor(string s, string ext)
        {
            return Path.Combine(Path.GetTempPath(), "VPrez-" + Misc.MD5HashHex(s) + ext);
        }

        /// <summary>
        /// Starts fast recording: only the fast-recording group stays usable, playback resumes at
        /// the end of the last item in list order (0 s with none), and tbStart marks that point as
        /// the start of the next subtitle.
        /// </summary>
        private void btRecord_Click(object sender, EventArgs e)
        {
            currentItem = null;
            panelSubTop.Enabled = false;
            groupBoxFastRecording.Enabled = true;
            groupBoxSubEditor.Enabled = false;
            buttonSubAdd.Enabled = false;

            var last = Items.LastOrDefault();
            mediaPlayer.Ctlcontrols.currentPosition = last == null ? 0.0 : last.End.TotalSeconds;
            tbStart.Text = TimeSpan.FromSeconds(mediaPlayer.Ctlcontrols.currentPosition).ToString();
            mediaPlayer.Ctlcontrols.play();
            textBoxFastRec.Focus();
        }

        /// <summary>
        /// Clears the editor and currentItem, so the next Return creates an item. With start,
        /// tbStart takes the player position; focusText2 only keeps focus from moving to tbText.
        /// </summary>
        private void ResetSub(bool start = false, bool focusText2 = false)
        {
            currentItem = null;
            tbText.Text = "";
            tbStart.Text = start ? TimeSpan.FromSeconds(mediaPlayer.Ctlcontrols.currentPosition).ToString() : "";
            tbEnd.Text = "";
            if (start)
            {
                if (!focusText2)
                    tbText.Focus();
            }
        }

        /// <summary>
        /// Shows in label1 the first item whose half-open span holds the player position: at 12.0 s
        /// an item 10–12 s is skipped and one 12–15 s is shown. The label empties when none
        /// matches.
        /// </summary>
        private void tmrSubtitle_Tick(object sender, EventArgs e)
        {
            double pos = mediaPlayer.Ctlcontrols.currentPosition;

            SubtitleItem match = null;
            foreach (var x in Items)
            {
                if (x.Start.TotalSeconds <= pos && x.End.TotalSeconds > pos)
                {
                    match = x;
                    break;
                }
            }
            label1.Text = match == null ? "" : match.Text;
        }

        /// <summary>
        /// The subtitle timer runs only while playing. At media end, recording stops as if STOP
        /// were clicked, and with any subtitles the record button is disabled.
        /// </summary>
        private void mediaPlayer_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            if (e.newState == (int)WMPLib.WMPPlayState.wmppsPlaying)
            {
                tmrSubtitle.Enabled = true;
            }
            else
            {
                tmrSubtitle.Enabled = false;

                if (e.newState == (int)WMPLib.WMPPlayState.wmppsMediaEnded)
                {
                    buttonFastRecStop_Click(sender, new EventArgs());
                    if (Items.Count > 0)
                        btRecord.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the translated-text column for the new language and reloads textBoxTrans2 from
        /// the current item in that language.
        /// </summary>
        private void cbLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshTransListBoxes();
            if (currentItem != null)
            {
                var selitem = (Tuple<string, string>)cbLang.SelectedItem;
                if (selitem != null)
                    textBoxTrans2.Text =
                        currentItem[selitem.Item1];
            }
        }

        /// <summary>
        /// The restored value is an index, not an item, so after a reorder the same position
        /// selects whichever item now sits there.
        /// </summary>
        private void sortTexts()
        {
            // Mono's ListBox drops its selection when the list is reset; it is put back without
            // reloading the editor.
            int selected = lbTexts.SelectedIndex;
            Items.Sort();
            lbTexts.SelectedIndexChanged -= lbTexts_SelectedIndexChanged;
            lbTexts.SelectedIndex = selected;
            lbTexts.SelectedIndexChanged += lbTexts_SelectedIndexChanged;
        }
        
        /// <summary>
        /// Fast-recording keys: Left replays from the mark in tbStart, Down pauses, Right plays.
        /// Return turns textBoxFastRec's text into an item from the mark to the current position
        /// and moves the mark there, so items chain end to start. The player buttons call this with
        /// made-up key events.
        /// </summary>
        private void textBoxFastRec_KeyUp(object sender, KeyEventArgs e)
        {
            TimeSpan pt;
            // An unparsable mark counts as 0 s.
            if (!TimeSpan.TryParse(tbStart.Text, out pt))
                pt = TimeSpan.Zero;
            
            double pos_mark = pt.TotalSeconds;
            if (e.KeyData == Keys.Left)
            {
                mediaPlayer.Ctlcontrols.currentPosition = pos_mark;
                mediaPlayer.Ctlcontrols.play();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyData == Keys.Down)
            {
                mediaPlayer.Ctlcontrols.pause();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyData == Keys.Right)
            {
                mediaPlayer.Ctlcontrols.play();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyData == Keys.Return)
            {
                // With tbStart at 00:00:05 and the player at 8.4 s, Return makes an item spanning
                // 5–8.4 s.
                double pos_cur = mediaPlayer.Ctlcontrols.currentPosition;
                // Blank text creates nothing, but the mark below still moves to the current
                // position, so that stretch is left without a subtitle.
                if (!string.IsNullOrWhiteSpace(textBoxFastRec.Text))
                {
                    SubtitleItem item;
                    if (currentItem == null)
                    {
                        item = new SubtitleItem
                        {
                            Start = TimeSpan.FromSeconds(pos_mark),
                            End = TimeSpan.FromSeconds(pos_cur),
                            Text = textBoxFastRec.Text
                        };
                        // The first item added to the bound list becomes its selection; the handler
                        // is detached so that this neither seeks nor makes the item current.
                        lbTexts.SelectedIndexChanged -= lbTexts_SelectedIndexChanged;
                        Items.Add(item);
                        lbTexts.SelectedIndexChanged += lbTexts_SelectedIndexChanged;
                    }
                    else
                    {
                        // When an item is current, Return replaces its text and start but keeps
                        // its end.
                        item = currentItem;
                        currentItem.Text = textBoxFastRec.Text;
                        currentItem.Start = TimeSpan.FromSeconds(pos_mark);
                        sortTexts();
                    }
                }

                // After a new item, its end becomes the next mark and the box empties; after an
                // edit, the next item in the list is loaded and played, and on the last item
                // nothing moves.
                if (currentItem == null)
                {
                    pos_mark = mediaPlayer.Ctlcontrols.currentPosition;
                    tbStart.Text = TimeSpan.FromSeconds(pos_mark).ToString();

                    textBoxFastRec.Text = "";
                }
                else
                {
                    if (lbTexts.SelectedIndex + 1 < Items.Count)
                    {
                        lbTexts.SelectedIndex += 1;
                        lbTexts_SelectedIndexChanged(sender, new EventArgs());
                    }
                }
                
                e.SuppressKeyPress = true;
            }

        }

        /// <summary>
        /// Swallows the arrow presses so they steer the player instead of the caret; tbText uses
        /// this handler as well.
        /// </summary>
        private void textBoxFastRec_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Left || e.KeyData == Keys.Down || e.KeyData == Keys.Right)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The editor's counterpart of textBoxFastRec_KeyUp with the same arrow keys. On Return, a
        /// new item normally spans mark to current position; when the player has not moved from the
        /// mark, it splits a covering item or takes tbEnd. An edited item also takes its end from
        /// tbEnd.
        /// </summary>
        private void tbText_KeyUp(object sender, KeyEventArgs e)
        {
            TimeSpan pt;
            if (!TimeSpan.TryParse(tbStart.Text, out pt))
                pt = TimeSpan.Zero;

            double pos_mark = pt.TotalSeconds;
            if (e.KeyData == Keys.Left)
            {
                mediaPlayer.Ctlcontrols.currentPosition = pos_mark;
                mediaPlayer.Ctlcontrols.play();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyData == Keys.Down)
            {
                mediaPlayer.Ctlcontrols.pause();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyData == Keys.Right)
            {
                mediaPlayer.Ctlcontrols.play();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyData == Keys.Return)
            {
                double pos_cur = mediaPlayer.Ctlcontrols.currentPosition;
                if (!string.IsNullOrWhiteSpace(tbText.Text))
                {
                    SubtitleItem item;
                    if (currentItem == null)
                    {
                        bool ready = false;
                        // Equal to a tenth of a second means the player is still at the mark
                        // (12.34 and 12.31 both round to 12.3), so the end has to come from
                        // elsewhere.
                        if (Math.Round(pos_mark, 1) == Math.Round(pos_cur, 1))
                        {
                            // The comparisons are strict, so an item starting exactly at the mark
                            // is not split. An item 10–20 s with the mark at 14 s is cut to 10–14
                            // s, and the new item gets 14–20 s.
                            SubtitleItem closest =
                                Items
                                    .Where(x => x.Start.TotalSeconds < pos_mark && x.End.TotalSeconds > pos_mark)
                                    .FirstOrDefault();
                            if (closest != null)
                            {
                                pos_cur = closest.End.TotalSeconds;
                                closest.End = TimeSpan.FromSeconds(pos_mark);
                            }
                            else
                            {
                                // Nothing to split: the end comes from tbEnd, which
                                // buttonSubAdd_Click fills; an unparsable value gives 0 s.
                                if (!TimeSpan.TryParse(tbEnd.Text, out pt))
                                    pt = TimeSpan.Zero;
                                pos_cur = pt.TotalSeconds;
                            }
                            ready = true;
                        }

                        item = new SubtitleItem
                        {
                            Start = TimeSpan.FromSeconds(pos_mark),
                            End = TimeSpan.FromSeconds(pos_cur),
                            Text = tbText.Text
                        };
                        int selected = lbTexts.SelectedIndex;
                        Items.Add(item);
                        // Only a split leaves the new item current, so the following Return edits
                        // it instead of adding another.
                        if (ready)
                        {
                            // Mono's ListBox drops its selection on an Add, so it is put back.
                            lbTexts.SelectedIndex = selected;
                            sortTexts();
                            currentItem = item;
                        }
                    }
                    else
                    {
                        item = currentItem;
                        // tbEnd is read before the item changes; an unparsable value leaves the
                        // old end in place.
                        string end = tbEnd.Text;
                        currentItem.Text = tbText.Text;
                        currentItem.Start = TimeSpan.FromSeconds(pos_mark);
                        if (TimeSpan.TryParse(end, out pt))
                            currentItem.End = pt;
                        sortTexts();
                    }

                }

                if (currentItem == null)
                {
                    pos_mark = mediaPlayer.Ctlcontrols.currentPosition;
                    tbStart.Text = TimeSpan.FromSeconds(pos_mark).ToString();
                    tbText.Text = "";
                }
                else
                {
                    if (lbTexts.SelectedIndex + 1 < Items.Count)
                    {
                        lbTexts.SelectedIndex += 1;
                        lbTexts_SelectedIndexChanged(sender, new EventArgs());
                    }
                }
                
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Re-enables the list, then commits through the Return path of tbText_KeyUp, so OK acts
        /// like Enter in tbText.
        /// </summary>
        private void buttonSubEditOk_Click(object sender, EventArgs e)
        {
            lbTexts.Enabled = true;
            buttonSubEditOk.Enabled = false;
            buttonSubEditCancel.Enabled = false;
            buttonDelSubtitleItem.Enabled = lbTexts.Enabled;
            tbText_KeyUp(sender, new KeyEventArgs(Keys.Return));
        }

        /// <summary>
        /// The Left button reuses the fast-recording key logic and so seeks to the mark in tbStart
        /// and plays.
        /// </summary>
        private void btLeft_Click(object sender, EventArgs e)
        {
            textBoxFastRec_KeyUp(sender, new KeyEventArgs(Keys.Left));
        }

        private void btPause_Click(object sender, EventArgs e)
        {
            textBoxFastRec_KeyUp(sender, new KeyEventArgs(Keys.Down));
        }

        private void btPlay_Click(object sender, EventArgs e)
        {
            textBoxFastRec_KeyUp(sender, new KeyEventArgs(Keys.Right));
        }

        /// <summary>
        /// Without a current item nothing happens. After removal from the bound list, the handler
        /// loads whatever item is now selected.
        /// </summary>
        private void btDel_Click(object sender, EventArgs e)
        {
            if (currentItem == null) return;
            Items.Remove(currentItem);
            lbTexts_SelectedIndexChanged(sender, new EventArgs());
        }

        /// <summary>
        /// Undoes btRecord_Click's control states and pauses; the media-end handler calls it too.
        /// </summary>
        private void buttonFastRecStop_Click(object sender, EventArgs e)
        {
            panelSubTop.Enabled = true;
            groupBoxFastRecording.Enabled = false;
            groupBoxSubEditor.Enabled = true;
            buttonSubAdd.Enabled = true;
            mediaPlayer.Ctlcontrols.pause();
        }

        /// <summary>
        /// A null selection (index -1 or an empty list) is ignored. Otherwise the player seeks to
        /// the item's start and plays, ResetSub clears the editor, and the stored values and
        /// currentItem are filled in.
        /// </summary>
        private void lbTexts_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = lbTexts.SelectedItem as SubtitleItem;
            if (item == null) return;
            mediaPlayer.Ctlcontrols.currentPosition = item.Start.TotalSeconds;
            mediaPlayer.Ctlcontrols.play();

            ResetSub(true);
            tbText.Text = item.Text;
            tbStart.Text = item.Start.ToString();
            tbEnd.Text = item.End.ToString();
            currentItem = item;
            buttonDelSubtitleItem.Enabled = true;
        }

        /// <summary>
        /// The flag is cleared after enabling OK and Cancel so the next user edit raises
        /// ModifiedChanged again; assigning Text in code resets Modified, so loading an item does
        /// not enable them.
        /// </summary>
        private void tbText_ModifiedChanged(object sender, EventArgs e)
        {
            if (tbText.Modified)
            {
                buttonSubEditOk.Enabled = true;
                buttonSubEditCancel.Enabled = true;
                tbText.Modified = false;
            }
        }

        /// <summary>
        /// Discards edits by reloading the selected item's stored values through the selection
        /// handler.
        /// </summary>
        private void buttonSubEditCancel_Click(object sender, EventArgs e)
        {
            panelSubTop.Enabled = true;
            buttonSubEditOk.Enabled = false;
            buttonSubEditCancel.Enabled = false;
            buttonDelSubtitleItem.Enabled = true;
            lbTexts_SelectedIndexChanged(sender, new EventArgs());
        }

        /// <summary>
        /// Same pattern as tbText_ModifiedChanged for the end box.
        /// </summary>
        private void tbEnd_ModifiedChanged(object sender, EventArgs e)
        {
            if (tbEnd.Modified)
            {
                buttonSubEditOk.Enabled = true;
                buttonSubEditCancel.Enabled = true;
                tbEnd.Modified = false;
            }
        }

        private void tbStart_ModifiedChanged(object sender, EventArgs e)
        {
            if (tbStart.Modified)
            {
                buttonSubEditOk.Enabled = true;
                buttonSubEditCancel.Enabled = true;
                tbStart.Modified = false;
            }
        }

        /// <summary>
        /// Null clears and disables the TOC editor. An entry is shown and the player moved to its
        /// start; play then pause leaves it paused there.
        /// </summary>
        private void setTexts(TOCEntry en)
        {
            if (en == null)
            {
                tbEName.Text = "";
                tbEStart.Text = "";
                tbEName.Enabled = false;
                tbEStart.Enabled = false;
                btEDelete.Enabled = false;
                return;
            }
            tbEName.Text = en.Name;
            tbEStart.Text = en.Start.ToString();
            tbEName.Enabled = true;
            tbEStart.Enabled = true;
            mediaPlayer.Ctlcontrols.currentPosition = en.Start.TotalSeconds;
            mediaPlayer.Ctlcontrols.play();
            mediaPlayer.Ctlcontrols.pause();
            btEDelete.Enabled = true;
        }

        /// <summary>
        /// Entry last loaded into the TOC editor; unchanged selections, such as SortItems
        /// re-selecting the same object, are then ignored and do not reset the OK and Cancel
        /// buttons.
        /// </summary>
        private TOCEntry lastentry = null;

        private void lbTOC_SelectedIndexChanged(object sender, EventArgs e)
        {
            TOCEntry en = lbTOC.SelectedItem as TOCEntry;
            if (lastentry == en) return;
            lastentry = en;
            setTexts(en);
            btEAdd.Enabled = true;
            btEOk.Enabled = false;
            btECancel.Enabled = false;
        }

        private void tbEName_ModifiedChanged(object sender, EventArgs e)
        {
            if (tbEName.Modified)
            {
                btEOk.Enabled = true;
                btECancel.Enabled = true;
                tbEName.Modified = false;
            }
        }

        private void tbEStart_ModifiedChanged(object sender, EventArgs e)
        {
            if (tbEStart.Modified)
            {
                btEOk.Enabled = true;
                btECancel.Enabled = true;
                tbEStart.Modified = false;
            }
        }

        /// <summary>
        /// Adds a bookmark at the player position with an empty name and zero duration, selects it
        /// and sorts. The empty name lets btECancel_Click delete an entry the user never named.
        /// </summary>
        private void btEAdd_Click(object sender, EventArgs e)
        {
            TOCEntry newen = new TOCEntry(new XElement("bookmark"));
            newen.Name = "";
            newen.Start = TimeSpan.FromSeconds(mediaPlayer.Ctlcontrols.currentPosition);
            newen.Duration = TimeSpan.Zero;
            lbTOC.Items.Add(newen);
            lbTOC.SelectedItem = newen;
            tbEName.Focus();
            btEAdd.Enabled = false;
            btEOk.Enabled = true;
            btECancel.Enabled = true;
            SortItems();
        }

        /// <summary>
        /// Writes the edited name and start into the selected entry (an unparsable start becomes 0
        /// s), then re-sorts since the start may have moved.
        /// </summary>
        private void btEOk_Click(object sender, EventArgs e)
        {
            TOCEntry en = lbTOC.SelectedItem as TOCEntry;
            if (en == null) return;
            en.Name = tbEName.Text;
            TimeSpan newt;
            if (!TimeSpan.TryParse(tbEStart.Text, out newt))
                newt = TimeSpan.Zero;
            en.Start = newt;
            SortItems();
            btEAdd.Enabled = true;
            btEOk.Enabled = false;
            btECancel.Enabled = false;
        }

        /// <summary>
        /// Cancel deletes the selected entry if its name is empty, then reloads the editor from
        /// whatever is selected afterwards.
        /// </summary>
        private void btECancel_Click(object sender, EventArgs e)
        {
            TOCEntry en = lbTOC.SelectedItem as TOCEntry;
            btEAdd.Enabled = true;
            btEOk.Enabled = false;
            btECancel.Enabled = false;
            if (en.Name == "")
                btEDelete_Click(sender, new EventArgs());
            setTexts(lbTOC.SelectedItem as TOCEntry);
        }

        /// <summary>
        /// Setting the index to -1 raises a selection change with null, which clears and disables
        /// the editor.
        /// </summary>
        private void btEDelete_Click(object sender, EventArgs e)
        {
            TOCEntry en = lbTOC.SelectedItem as TOCEntry;
            if (en == null) return;
            lbTOC.Items.Remove(en);
            lbTOC.SelectedIndex = -1;
            SortItems();
        }

        /// <summary>
        /// Rebuilds the list ordered by start, then duration, and re-selects the same object:
        /// starts 0:30, 0:10 and 0:10 with durations 5 s and 0 s become 0:10/0, 0:10/5, 0:30.
        /// BeginUpdate holds redraws until the end.
        /// </summary>
        void SortItems()
        {
            lbTOC.BeginUpdate();
            object selected = lbTOC.SelectedItem;
            TOCEntry[] ents =
                lbTOC.Items.Cast<TOCEntry>().OrderBy(x => x.Start).ThenBy(x => x.Duration).ToArray();
            lbTOC.Items.Clear();
            lbTOC.Items.AddRange(ents);
            lbTOC.SelectedItem = selected;
            lbTOC.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the subtitles element from Items and the TOC from the list box, sets title and
        /// notes, then writes xroot to the file with Helper.SaveXml.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            XElement xsub = xroot.Element("subtitles");
            if (xsub != null)
                xsub.RemoveAll();
            else
            {
                xsub = new XElement("subtitles");
                xroot.Add(xsub);
            }

            Tuple<string, string> ourbaselang = (Tuple<string, string>)cbBaseLang.SelectedItem;
            // If any item's data holds a child named "__", the element records the selected base
            // language: its code under "__" and its display name under that code.
            if (Items.Select(x => x.data).SelectMany(x => x.Elements()).Any(x => x.Name.LocalName == "__"))
            {
                xsub.SetAttributeValue("__", ourbaselang.Item1);
                xsub.SetAttributeValue(ourbaselang.Item1, ourbaselang.Item2);
            }
            // Every other child name in item data becomes an attribute holding its display name,
            // or the code itself when Languages lacks it: "de" gives "Deutsch", "it" gives "it".
            foreach (var l in Items.Select(x => x.data).SelectMany(x => x.Elements()).Select(x => x.Name.LocalName).Where(x => x != "__").Distinct())
            {
                xsub.SetAttributeValue(l, 
                    Languages.FirstOrDefault(x => x.Item1 == l).NullSafe(x => x.Item2, null) ?? l
                    );
            }

            
            // RemoveAll above cleared children and attributes; the items' data is added back in
            // start order, whatever order the list box shows.
            xsub.Add(
                Items.OrderBy(x => x.Start).Select(x => x.data)
            );

            xroot.SetElementValue("title", tbTitle.Text);
            // Converts the TextBox's "\r\n" back to the "\n" that Load expects.
            xroot.SetElementValue("notes", tbNotes.Text.Replace("\r\n", "\n"));
            // TOC children are replaced wholesale by the data of every entry in the list box, in
            // its current order. Metadata without a TOC element, which loading accepts, gets one.
            if (xroot.Element("TOC") == null)
                xroot.Add(new XElement("TOC"));
            xroot.Element("TOC").RemoveNodes();
            xroot.Element("TOC").Add(
                lbTOC.Items.Cast<TOCEntry>().Select(x => x.data)
            );
            Helper.SaveXml(filename, xroot);


            MessageBox.Show("Mentés sikeres volt.");
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the item editor in place of fast recording and loads the selected item.
        /// </summary>
        private void buttonEditSub_Click(object sender, EventArgs e)
        {
            groupBoxSubEditor.Visible = true;
            groupBoxFastRecording.Visible = !groupBoxSubEditor.Visible;
            lbTexts_SelectedIndexChanged(sender, new EventArgs());
        }

        /// <summary>
        /// Readies the editor for a new item at the player position. Inside an existing item, tbEnd
        /// takes that item's end and the item is selected without loading it; otherwise tbEnd takes
        /// the length of the whole media. currentItem stays null, so Return in tbText creates an
        /// item.
        /// </summary>
        private void buttonSubAdd_Click(object sender, EventArgs e)
        {
            ResetSub(true);
            SubtitleItem i = Items
                .Where(x => x.Start.TotalSeconds < mediaPlayer.Ctlcontrols.currentPosition && 
                    x.End.TotalSeconds > mediaPlayer.Ctlcontrols.currentPosition)
                    .FirstOrDefault();

            if (i != null)
            {
                tbEnd.Text = TimeSpan.FromSeconds(i.End.TotalSeconds).ToString();
                lbTexts.SelectedIndexChanged -= lbTexts_SelectedIndexChanged;
                lbTexts.SelectedIndex = Items.IndexOf(i);
                lbTexts.SelectedIndexChanged += lbTexts_SelectedIndexChanged;
            }
            else
            {
                tbEnd.Text = TimeSpan
                    .FromSeconds(mediaPlayer.Ctlcontrols.currentItem.duration)
                    .ToString();
            }

            buttonDelSubtitleItem.Enabled = false;
        }

        /// <summary>
        /// Fills the right-hand column with one line per subtitle in lbTexts order, holding that
        /// subtitle's text in cbLang's language or an empty line, and mirrors the left list's
        /// selection.
        /// </summary>
        private void RefreshTransListBoxes()
        {
            listBoxLangTexts.Items.Clear();
            var selitem = (Tuple<string, string>)cbLang.SelectedItem;
            if (selitem != null)
            {
                foreach (SubtitleItem item in lbTexts.Items)
                {
                    listBoxLangTexts.Items.Add(item[selitem.Item1] ?? "");
                }
            }	
            listBoxLangTexts.SelectedIndex = listBoxTexts.SelectedIndex;
        }

        /// <summary>
        /// The subtitle tab takes the translation tab's selected index; both lists hold Items in
        /// the order they had at the last refill.
        /// </summary>
        private void tabControlEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlEdit.SelectedTab == tabPage3)
            {
                lbTexts.SelectedIndex = listBoxTexts.SelectedIndex;
            }
            else if (tabControlEdit.SelectedTab == tabPage4)
            {
                // listBoxTexts is refilled from lbTexts on every switch to the translation tab, so
                // edits made on the subtitle tab show up there, before the translation list takes
                // its selection.
                listBoxTexts.Items.Clear();
                listBoxTexts.Items.AddRange(lbTexts.Items);
                RefreshTransListBoxes();
                listBoxTexts.SelectedIndex = lbTexts.SelectedIndex;
            }
        }

        /// <summary>
        /// Loads the chosen subtitle into the translation editor, plays from its start, makes it
        /// currentItem (shared with the subtitle tab) and selects the same row on the right.
        /// </summary>
        private void listBoxTexts_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = listBoxTexts.SelectedItem as SubtitleItem;
            if (item == null) return;
            mediaPlayer.Ctlcontrols.currentPosition = item.Start.TotalSeconds;
            mediaPlayer.Ctlcontrols.play();

            textBoxTrans1.Text = item.Text;
            textBoxStart.Text = item.Start.ToString();
            textBoxEnd.Text = item.End.ToString();
            var selitem = (Tuple<string, string>)cbLang.SelectedItem;
            if (selitem != null)
                textBoxTrans2.Text = item[selitem.Item1];
            currentItem = item;
            buttonDelSubtitleItem.Enabled = true;
            if (listBoxLangTexts.Items.Count > 0)
                listBoxLangTexts.SelectedIndex = listBoxTexts.SelectedIndex;
            textBoxTrans2.Focus();
        }

        /// <summary>
        /// Discards the translation edit by reloading the selected subtitle.
        /// </summary>
        private void buttonTransCancel_Click(object sender, EventArgs e)
        {
            listBoxTexts_SelectedIndexChanged(sender, new EventArgs());
        }

        /// <summary>
        /// Stores textBoxTrans2 as currentItem's text for the selected language, then refreshes the
        /// right-hand column.
        /// </summary>
        private void buttonTransOK_Click(object sender, EventArgs e)
        {
            SubtitleItem item = currentItem;
            Tuple<string, string> selitem = (Tuple<string, string>)cbLang.SelectedItem;
            if (selitem != null)
                item[selitem.Item1] = textBoxTrans2.Text;
            buttonTransOK.Enabled = false;
            buttonTransCancel.Enabled = false;
            RefreshTransListBoxes();
        }

        private void textBoxTrans2_ModifiedChanged(object sender, EventArgs e)
        {
            if (textBoxTrans2.Modified)
            {
                buttonTransOK.Enabled = true;
                buttonTransCancel.Enabled = true;
                textBoxTrans2.Modified = false;
            }
        }

        private void FEditPrez_FormClosed(object sender, FormClosedEventArgs e)
        {
            mediaPlayer.Ctlcontrols.stop();
        }

        /// <summary>
        /// Selecting a translated line selects the same row on the left, which loads that subtitle;
        /// Delete is enabled only if its text in this language is non-empty.
        /// </summary>
        private void listBoxLangTexts_SelectedIndexChanged(object sender, EventArgs e)
        {
            listBoxTexts.SelectedIndex = listBoxLangTexts.SelectedIndex;
            Tuple<string, string> selitem = (Tuple<string, string>)cbLang.SelectedItem;
            if (selitem != null)
                buttonTransDel.Enabled = (currentItem[selitem.Item1] ?? "") != "";
        }

        /// <summary>
        /// A translation is removed by storing an empty string for the selected language.
        /// </summary>
        private void buttonTransDel_Click(object sender, EventArgs e)
        {
            textBoxTrans2.Text = "";
            Tuple<string, string> selitem = (Tuple<string, string>)cbLang.SelectedItem;
            if (selitem != null)
                currentItem[selitem.Item1] = textBoxTrans2.Text;
            RefreshTransListBoxes();
        }

        /// <summary>
        /// Saves first so the upload dialog works from the current file contents.
        /// </summary>
        private void buttonUpload_Click(object sender, EventArgs e)
        {
            buttonSave_Click(sender, new EventArgs());
            FUpload f = new FUpload(tbTitle.Text, filename);
            f.ShowDialog(this);
        }

        /// <summary>
        /// After Helper.ExportVideo writes the chosen file, Explorer opens with that file selected.
        /// </summary>
        private void btExport_Click(object sender, EventArgs e)
        {
            if (exportDialog.ShowDialog(this) == DialogResult.OK)
            {
                Helper.ExportVideo(filename, exportDialog.FileName);
                Process.Start("explorer.exe", "/select, \"" + exportDialog.FileName + "\"");
            }
        }

        /// <summary>
        /// Opens the help page through the shell's default handler.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            Process.Start("http://help.example/hu/videoprez");
        }
    }
}
