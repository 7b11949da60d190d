/*
 * Drives the start window and the FEdit and FSubtitle editors through their controls, which Get
 * reaches by name, then reads the file back with Saved to check what was written. Each test builds
 * a fresh file with Prez and opens a form. It changes text boxes, list selections and the slider,
 * clicks buttons, and asserts on the XML once the form is gone. The recording test pumps the
 * message loop for set times, so its timing checks use ranges rather than exact values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using static MiviNia.Tests.Ui;

namespace MiviNia.Tests
{
    public class EditorTests
    {
        [Fact]
        public void StartWindowOpensEachEditorOnTheChosenFile()
        {
            // The same path is typed into tbFile and expected back in each editor's filename
            // field.
            string path = Prez("<prez><title>T</title><TOC/></prez>");
            var opened = new List<string>();
            using (var start = new FormStart())
            {
                start.Show();
                Get<TextBox>(start, "tbFile").Text = path;
                // For each button, the callback returns false until the new form has loaded. It
                // then records the form's type and file and closes the form, so the next button
                // can be tried.
                foreach (string button in new[] { "btEditPrez", "btEdit", "btSubtitle" })
                    Answering(() => Click(start, button), f =>
                    {
                        if (!Loaded(f))
                            return false;
                        // The full editor is centred on the start window, which must keep it on the screen.
                        bool off = f is FEditPrez && !Screen.PrimaryScreen.Bounds.Contains(f.Bounds);
                        // The off-screen suffix is added only when FEditPrez's bounds leave the
                        // primary screen, which makes the final equality fail.
                        opened.Add(f.GetType().Name + " " + Get<string>(f, "filename") + (off ? " off the screen" : ""));
                        f.Close();
                        return true;
                    });
            }
            // The expected list follows the button order, so each button must open exactly one
            // editor on the given path.
            Assert.Equal(new[] { "FEditPrez " + path, "FEdit " + path, "FSubtitle " + path }, opened);
        }

        [Fact]
        public void FEditSavesTitleNotesAndBookmarksButLocksSlides()
        {
            // Two three-second slides cover 0–6 seconds, with bookmarks at two and three seconds
            // between them.
            string path = Prez("<prez><title>T</title><notes>a</notes><TOC><slide name='1. dia' start='00:00:00' duration='00:00:03'/>"
                + "<bookmark name='Példa' start='00:00:02' duration='00:00:00'/><bookmark name='Törlendő' start='00:00:03' duration='00:00:00'/>"
                + "<slide name='2. dia' start='00:00:03' duration='00:00:03'/></TOC></prez>");
            using (var f = Open(new FEdit(path)))
            {
                Get<TextBox>(f, "tbTitle").Text = "Új cím";
                Get<TextBox>(f, "tbNotes").Text = "egy\r\nkettő";
                var toc = Get<ListBox2>(f, "lbTOC");
                toc.SelectedIndex = 0;
                // Slides are read-only in FEdit: selecting one disables deleting and editing its
                // start.
                Assert.False(Get<Button>(f, "btEDelete").Enabled);
                Assert.False(Get<TextBox>(f, "tbEStart").Enabled);

                toc.SelectedIndex = 1;
                Get<TextBox>(f, "tbEName").Text = "Átnevezve";
                var position = Get<TrackBar>(f, "tbPosition");
                // Setting Value raises no Scroll event, so OnScroll is called directly. That makes
                // the form move the selected bookmark to five seconds, as the saved start of
                // 00:00:05 shows.
                position.Value = 5;
                Raise(position, "OnScroll", EventArgs.Empty);
                toc.SelectedItem = toc.Items.Cast<TOCEntry>().Single(x => x.Name == "Törlendő");
                Click(f, "btEDelete");
                // The slider sets where the new entry would start, but the start typed afterwards,
                // 00:00:09, is what gets saved.
                position.Value = 1;
                Click(f, "btEAdd");
                Get<TextBox>(f, "tbEName").Text = "Új";
                Get<TextBox>(f, "tbEStart").Text = "00:00:09";
                Get<TextBox>(f, "tbEDuration").Text = "00:00:01";
                // Past the end of the last slide, the entry shows at the slider's end.
                toc.SelectedIndex = 0;
                // Index 3 is the new entry once the other bookmark is deleted. Passing through
                // index 0 first forces a real selection change, so the slider is repositioned.
                toc.SelectedIndex = 3;
                Assert.Equal(6, position.Value);
                Click(f, "btSave");
            }
            XElement xml = Saved(path);
            Assert.Equal("Új cím", xml.Element("title").Value);
            // The CRLF typed into the notes comes back as a plain LF.
            Assert.Equal("egy\nkettő", xml.Element("notes").Value);
            // The saved entries are in start order. The deleted bookmark is gone, the renamed one
            // sits at five seconds, and the added one keeps its typed start and duration.
            Assert.Equal(new[] { "1. dia 00:00:00 00:00:03", "2. dia 00:00:03 00:00:03", "Átnevezve 00:00:05 00:00:00", "Új 00:00:09 00:00:01" },
                xml.Element("TOC").Elements().Select(x => x.Attribute("name").Value + " " + x.Attribute("start").Value + " " + x.Attribute("duration").Value));
        }

        /// <summary>
        /// Covers a null XML argument and a title-only file. In both cases saving must still
        /// produce a title and a TOC holding the new bookmark.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("<prez><title>T</title></prez>")]
        public void FEditSavesFilesWithoutMetadataOrToc(string xml)
        {
            string path = Prez(xml);
            using (var f = Open(new FEdit(path)))
            {
                Get<TextBox>(f, "tbTitle").Text = "Új cím";
                Click(f, "btEAdd");
                Get<TextBox>(f, "tbEName").Text = "Új";
                Click(f, "btSave");
            }
            Assert.Equal("Új cím", Saved(path).Element("title").Value);
            // An entry added with btEAdd is saved as a bookmark element.
            Assert.Equal("Új", Saved(path).Element("TOC").Element("bookmark").Attribute("name").Value);
        }

        [Fact]
        public void FSubtitleRecordsEditsTranslatesAndSaves()
        {
            string path = Prez("<prez><title>T</title><TOC/></prez>");
            using (var f = Open(new FSubtitle(path)))
            {
                // Recording starts the clock. Each Return after a pumped pause closes the current
                // line at the elapsed time.
                Click(f, "btRecord");
                TextBox text = Get<TextBox>(f, "tbText");
                text.Text = "Egy";
                Get<TextBox>(f, "tbText2").Text = "One";
                // About 0.7 s passes here, so the first item's end should fall in the 0.6–1.2 s
                // range checked below.
                Pump(700);
                Key(text, Keys.Return);
                text.Text = "Kettő";
                Pump(700);
                Key(text, Keys.Return);

                var list = Get<ListBox>(f, "lbTexts");
                list.SelectedIndex = 0;
                // Double-clicking loads the first item back, translation included. Return then
                // overwrites it, and the box moves on to the next item's text.
                Raise(list, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal("One", Get<TextBox>(f, "tbText2").Text);
                text.Text = "Egy!";
                Key(text, Keys.Return);
                Assert.Equal("Kettő", text.Text);
                Click(f, "btSave");
                // Saving also closes and disposes the form.
                Assert.True(f.IsDisposed);
            }
            XElement subtitles = Saved(path).Element("subtitles");
            // The header maps the base column __ to hu and names each language column.
            Assert.Equal("__=hu hu=Magyar en=English", string.Join(" ", subtitles.Attributes().Select(x => x.Name + "=" + x.Value)));
            var items = subtitles.Elements("t").Select(x => new SubtitleItem(x)).ToArray();
            // The second item was never translated, so its English text reads as empty.
            Assert.Equal(new[] { "Egy! One", "Kettő " }, items.Select(x => x.Text + " " + x["en"]));
            Assert.InRange(items[0].Start.TotalSeconds, 0, 0.1);
            Assert.InRange(items[0].End.TotalSeconds, 0.6, 1.2);
            Assert.InRange(items[1].End.TotalSeconds, 1.3, 2.2);
        }
    }
}
