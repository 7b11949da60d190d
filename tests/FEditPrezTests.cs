/*
 * Exercises the full FEditPrez editor: fast subtitle recording, TOC bookmark editing, subtitle
 * insertion and editing, translations, saving, export, upload and the refusal of bad files. Tab
 * selects the page whose controls a step uses next. Dialogs raised by a click are handled through
 * Answering, and the tests check the message texts it returns. Saved files are read back with
 * Saved and PartData. Timed steps pump the message loop and check ranges, and asynchronous work is
 * awaited with WaitFor and a timeout.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using static MiviNia.Tests.Ui;

namespace MiviNia.Tests
{
    public class FEditPrezTests
    {
        /// <summary>
        /// One three-second slide with a bookmark at two seconds, shared by the tests that need a
        /// TOC.
        /// </summary>
        const string Toc = "<TOC><slide name='1. dia' start='00:00:00' duration='00:00:03'/><bookmark name='Példa' start='00:00:02' duration='00:00:00'/></TOC>";

        /// <summary>
        /// Switches the editor's tab control to the named page before a test touches controls on
        /// it.
        /// </summary>
        static void Tab(FEditPrez f, string page)
        {
            Get<TabControl>(f, "tabControlEdit").SelectedTab = Get<TabPage>(f, page);
        }

        [Fact]
        public void FastRecordingTakesTheClockAndStopsAtTheEnd()
        {
            using (FEditPrez f = Open(new FEditPrez(Prez("<prez><title>T</title>" + Toc + "</prez>"))))
            {
                Tab(f, "tabPage3");
                // Each Return, made after about a second, closes one item and starts the next at
                // the same moment. The stop button ends the recording.
                Click(f, "btRecord");
                TextBox rec = Get<TextBox>(f, "textBoxFastRec");
                rec.Text = "Első";
                Pump(1000);
                Key(rec, Keys.Return);
                rec.Text = "Második";
                Pump(1000);
                Key(rec, Keys.Return);
                Click(f, "buttonFastRecStop");

                Assert.Equal(new[] { "Első", "Második" }, f.Items.Select(x => x.Text));
                Assert.Equal(TimeSpan.Zero, f.Items[0].Start);
                Assert.InRange(f.Items[0].End.TotalSeconds, 0.9, 1.5);
                // Consecutive items must join with less than 0.1 s between them.
                Assert.InRange((f.Items[1].Start - f.Items[0].End).TotalSeconds, 0, 0.1);
                Assert.InRange(f.Items[1].End.TotalSeconds, 1.9, 2.9);

                Get<ListBox>(f, "lbTexts").SelectedIndex = 1;
                // The pause gives the form time to show the selected item's text in label1.
                Pump(400);
                Assert.Equal("Második", Get<Label>(f, "label1").Text);

                // Pressing record again must disable the fast-recording group within three seconds
                // and leave btRecord disabled.
                Click(f, "btRecord");
                WaitFor(() => !Get<GroupBox>(f, "groupBoxFastRecording").Enabled, 3000);
                Assert.False(Get<Button>(f, "btRecord").Enabled);
            }
        }

        [Fact]
        public void TocBookmarksAreAddedConfirmedCancelledAndDeleted()
        {
            string path = Prez("<prez><title>T</title>" + Toc + "</prez>");
            using (FEditPrez f = Open(new FEditPrez(path)))
            {
                ListBox toc = Get<ListBox>(f, "lbTOC");
                toc.SelectedIndex = 1;
                Click(f, "btEAdd");
                // With the two-second bookmark selected, the new entry starts at that bookmark's
                // time.
                Assert.Equal(TimeSpan.FromSeconds(2), ((TOCEntry)toc.SelectedItem).Start);
                Type(f, "tbEName", "Új");
                Type(f, "tbEStart", "00:00:01");
                // btEOk keeps the typed name and start. The next add is cancelled, which leaves
                // the entry fields disabled.
                Click(f, "btEOk");
                Click(f, "btEAdd");
                Click(f, "btECancel");
                Assert.False(Get<TextBox>(f, "tbEName").Enabled);
                toc.SelectedItem = toc.Items.Cast<TOCEntry>().Single(x => x.Name == "Példa");
                Click(f, "btEDelete");
                // Saving must show exactly one message, with this text.
                Assert.Equal(new[] { "Mentés sikeres volt." }, Answering(() => Click(f, "buttonSave")));
            }
            // Only the slide and the confirmed bookmark remain: the cancelled entry was never
            // added and Példa was deleted.
            Assert.Equal(new[] { "slide 1. dia 00:00:00", "bookmark Új 00:00:01" },
                Saved(path).Element("TOC").Elements().Select(x => x.Name + " " + x.Attribute("name").Value + " " + x.Attribute("start").Value));
        }

        [Fact]
        public void OpenedSubtitlesWaitStoppedAndReturnOrOkLoadsTheNextItem()
        {
            // Two two-second subtitles and a bookmark at one second, which serves as the split
            // point below.
            string path = Prez("<prez><title>T</title><TOC><bookmark name='B' start='00:00:01' duration='00:00:00'/></TOC><subtitles>"
                + "<t start='00:00:00' end='00:00:02'><__>A</__></t><t start='00:00:02' end='00:00:04'><__>B</__></t></subtitles></prez>", 6);
            using (FEditPrez f = Open(new FEditPrez(path)))
            {
                Pump(300);
                // Right after opening, playback has not moved, tbText is empty and recording is
                // still available.
                Assert.Equal(0, Get<AxWMPLib.AxWindowsMediaPlayer>(f, "mediaPlayer").Ctlcontrols.currentPosition);
                Assert.Equal("", Get<TextBox>(f, "tbText").Text);
                Assert.True(Get<Button>(f, "btRecord").Enabled);
                Get<ListBox>(f, "lbTOC").SelectedIndex = 0;
                Tab(f, "tabPage3");
                // Adding at the selected one-second bookmark cuts A at one second. The new item
                // fills 1–2 s, which is why tbEnd already reads 00:00:02.
                Click(f, "buttonSubAdd");
                Assert.Equal("00:00:02", Get<TextBox>(f, "tbEnd").Text);
                Type(f, "tbText", "A2");
                Key(Get<TextBox>(f, "tbText"), Keys.Return);
                // ToString gives "start - end: text", and the items stay in start order.
                Assert.Equal(new[] { "00:00:00 - 00:00:01: A", "00:00:01 - 00:00:02: A2", "00:00:02 - 00:00:04: B" }, f.Items.Select(x => x.ToString()));
                ListBox list = Get<ListBox>(f, "lbTexts");
                // The list box shows the same items as Items, in the same order.
                Assert.Equal(f.Items, list.Items.Cast<SubtitleItem>());
                Assert.Equal("A2", Get<TextBox>(f, "tbText").Text);

                list.SelectedIndex = 0;
                Type(f, "tbText", "A!");
                Type(f, "tbEnd", "00:00:00.5000000");
                // After OK, the edited first item ends at half a second, and the following item,
                // A2, is loaded into tbText.
                Click(f, "buttonSubEditOk");
                Assert.Equal("00:00:00 - 00:00:00.5000000: A!", f.Items[0].ToString());
                Assert.Equal("A2", Get<TextBox>(f, "tbText").Text);
            }
        }

        [Fact]
        public void TranslationsAreSavedUnderTheirLanguageAndNamedInTheHeader()
        {
            // The first item already has a la translation. The second item is deleted below.
            string path = Prez("<prez><title>T</title><TOC/><subtitles><t start='00:00:00' end='00:00:02'><__>Szia</__><la>Salve</la></t>"
                + "<t start='00:00:02' end='00:00:03'><__>Törlendő</__></t></subtitles></prez>");
            using (FEditPrez f = Open(new FEditPrez(path)))
            {
                Tab(f, "tabPage4");
                Get<ListBox>(f, "listBoxTexts").SelectedIndex = 1;
                Tab(f, "tabPage3");
                // The item selected on tabPage4 is the one deleted from tabPage3. The single t
                // element left in the save confirms it.
                Click(f, "buttonDelSubtitleItem");
                Tab(f, "tabPage4");
                Get<ListBox>(f, "listBoxTexts").SelectedIndex = 0;
                Type(f, "textBoxTrans2", "Hello");
                Click(f, "buttonTransOK");
                Assert.Equal("Hello", Get<ListBox>(f, "listBoxLangTexts").Items[0]);
                // Index 0 wrote Hello under en. Index 1 is the column that ends up as de.
                Get<ComboBox>(f, "cbLang").SelectedIndex = 1;
                Type(f, "textBoxTrans2", "Hallo");
                Click(f, "buttonTransOK");
                // Deleting the de text just added leaves an empty de element rather than removing
                // the element.
                Click(f, "buttonTransDel");
                Answering(() => Click(f, "buttonSave"));
            }
            XElement subtitles = Saved(path).Element("subtitles");
            // The header keeps la, named by its own code, and adds en and de with their language
            // names.
            Assert.Equal("__=hu hu=Magyar la=la en=English de=Deutsch", string.Join(" ", subtitles.Attributes().Select(x => x.Name + "=" + x.Value)));
            Assert.Equal("<t start=\"00:00:00\" end=\"00:00:02\"><__>Szia</__><la>Salve</la><en>Hello</en><de></de></t>", Assert.Single(subtitles.Elements("t")).ToString(SaveOptions.DisableFormatting));
        }

        [Fact]
        public void SaveWritesTitleAndNotesAndKeepsTheVideo()
        {
            string path = Prez("<prez><title>T</title><notes>a</notes></prez>");
            using (FEditPrez f = Open(new FEditPrez(path)))
            {
                Get<TextBox>(f, "tbTitle").Text = "Új cím";
                Get<TextBox>(f, "tbNotes").Text = "egy\r\nkettő";
                Assert.Equal(new[] { "Mentés sikeres volt." }, Answering(() => Click(f, "buttonSave")));
            }
            XElement xml = Saved(path);
            Assert.Equal("Új cím", xml.Element("title").Value);
            Assert.Equal("egy\nkettő", xml.Element("notes").Value);
            // The video part of the saved package must equal the source clip byte for byte.
            Assert.Equal(File.ReadAllBytes(Video(3)), PartData(path, "video/mp4"));
        }

        [Fact]
        public void ExportWritesThePlayableVideo()
        {
            string target = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".mp4");
            using (FEditPrez f = Open(new FEditPrez(Prez("<prez><title>T</title><TOC/></prez>"))))
            {
                // The target name is set on the export dialog beforehand. The callback then
                // accepts the dialog that appears.
                Get<SaveFileDialog>(f, "exportDialog").FileName = target;
                Answering(() => Click(f, "btExport"), d => { d.AcceptButton.PerformClick(); return true; });
            }
            Assert.Equal(File.ReadAllBytes(Video(3)), File.ReadAllBytes(target));
        }

        [Fact]
        public void UploadSavesThenPostsTheFile()
        {
            string path = Prez("<prez><title>T</title><TOC/></prez>");
            using (var listener = new System.Net.HttpListener())
            using (FEditPrez f = Open(new FEditPrez(path)))
            {
                // The listener takes one request and captures its raw URL and body before closing
                // the response.
                listener.Prefixes.Add("http://127.0.0.1:8097/");
                listener.Start();
                var request = listener.GetContextAsync().ContinueWith(t =>
                {
                    var body = new MemoryStream();
                    t.Result.Request.InputStream.CopyTo(body);
                    string url = t.Result.Request.RawUrl;
                    t.Result.Response.Close();
                    return Tuple.Create(url, body.ToArray());
                });
                Get<TextBox>(f, "tbTitle").Text = "Első óra";
                // The upload button of the FUpload dialog is clicked when it appears. The order of
                // the two messages shows that saving runs before the upload.
                var messages = Answering(() => Click(f, "buttonUpload"), u => { if (u is FUpload) Click(u, "btUpload"); return true; });
                Assert.Equal(new[] { "Mentés sikeres volt.", "A feltöltés sikeres volt." }, messages);
                Assert.True(request.Wait(10000));
                Assert.Equal("Első óra", Saved(path).Element("title").Value);
                // The title travels in the query string, UTF-8 percent-encoded, and the body is
                // exactly the saved file.
                Assert.Equal("/upload?title=Els%C5%91%20%C3%B3ra", request.Result.Item1);
                Assert.Equal(File.ReadAllBytes(path), request.Result.Item2);
            }
        }

        [Fact]
        public void UploadErrorKeepsTheDialogOpen()
        {
            // No listener is started in this test, so the upload is expected to fail.
            using (var f = new FUpload("T", Prez("<prez/>")))
            {
                f.Show();
                var messages = Answering(() =>
                {
                    Click(f, "btUpload");
                    // btUpload becomes enabled again when the attempt ends, and WaitFor uses that
                    // as the signal.
                    WaitFor(() => Get<Button>(f, "btUpload").Enabled);
                });
                Assert.StartsWith("A feltöltés nem sikerült", Assert.Single(messages));
                Assert.True(f.Visible);
            }
        }

        [Fact]
        public void NonPresentationFileIsRefused()
        {
            // A bare video file is refused as soon as the form is shown.
            using (var f = new FEditPrez(Video(3)))
                Assert.Equal(new[] { "Hibás fájl!" }, Answering(() => f.Show()));
            // A file whose video can't be copied is refused once the copy fails, by each editor that plays it.
            string path = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".prez");
            // The package holds only an XML part.
            File.WriteAllBytes(path, Part("text/xml", System.Text.Encoding.UTF8.GetBytes("<prez><title>T</title><TOC/></prez>")));
            foreach (Form f in new Form[] { new FEditPrez(path), new FSubtitle(path), new FSubtitle(Video(3)) })
                using (f)
                    Assert.Equal(new[] { "Hibás fájl!" }, Answering(() =>
                    {
                        // Reading Handle creates the window before Show. The form is then expected
                        // to dispose itself, and WaitFor waits for that.
                        IntPtr handle = f.Handle;
                        f.Show();
                        WaitFor(() => f.IsDisposed);
                    }));
        }
    }
}
