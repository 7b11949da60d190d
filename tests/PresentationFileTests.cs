/*
 * Tests for the presentation file format that Helper reads and writes, plus one test of
 * SubtitleItems.Sort. Files are built from byte parts. Ui.Part writes a header with LF line ends,
 * while Extra uses CRLF and an extra header line, so the reader is checked against both. Write
 * joins the parts into a new file in the shared temp directory. The SaveXml tests use a real
 * two-second MP4 made by ffmpeg through Ui.Video.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;
using static MiviNia.Tests.Ui;

namespace MiviNia.Tests
{
    public class PresentationFileTests
    {
        static readonly byte[] Extra = Encoding.ASCII.GetBytes("Content-Type: image/png\r\nContent-Disposition: x\r\nContent-Length: 3\r\n\r\nabc");

        static string Write(params byte[][] parts)
        {
            string path = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".prez");
            File.WriteAllBytes(path, parts.SelectMany(x => x).ToArray());
            return path;
        }

        [Fact]
        public void GetVideoInfoListsEveryPart()
        {
            byte[] video = Part("video/mp4", Encoding.ASCII.GetBytes("0123456789"));
            using (FileStream fs = File.OpenRead(Write(video, Extra, Part("text/xml", Encoding.UTF8.GetBytes("<prez><title>Cím</title></prez>")))))
            {
                VideoInfo info = Helper.GetVideoInfo(fs);
                // The offsets follow from the header lengths. The video header is 44 bytes, so its
                // data ends at 54. Extra's CRLF header is 70 bytes, which puts its data at 124 and
                // its end at 127. The XML header is 43 bytes, which gives 170. The XML is 32 bytes
                // because í takes two bytes in UTF-8.
                Assert.Equal(new[] { "video/mp4 44 10", "image/png 124 3", "text/xml 170 32" },
                    info.Streams.Select(x => x.MimeType + " " + x.Offset + " " + x.Length));
                Assert.Equal("Cím", info.Xml.Element("title").Value);
            }
        }

        /// <summary>
        /// In order, the cases are: no parts at all, a line without a colon, no Content-Length, a
        /// length reaching past the end of the data, and an XML part that doesn't parse.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("egy sima szöveg\n")]
        [InlineData("Content-Type: video/mp4\n\nabc")]
        [InlineData("Content-Type: video/mp4\nContent-Length: 10\n\nabc")]
        [InlineData("Content-Type: text/xml\nContent-Length: 5\n\n<a><b")]
        public void GetVideoInfoRefusesBrokenFiles(string content)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(content)))
                Assert.ThrowsAny<Exception>(() => Helper.GetVideoInfo(stream));
        }

        [Fact]
        public void SaveXmlReplacesTheXmlAndKeepsTheOtherPartsByteForByte()
        {
            byte[] video = Part("video/mp4", File.ReadAllBytes(Video(2)));
            string path = Write(Part("text/xml", Encoding.UTF8.GetBytes("<prez><title>Régi</title></prez>")), video, Extra);
            Helper.SaveXml(path, XElement.Parse("<prez><title>Új</title></prez>"));

            // The old XML part was first in the file. After saving, the video and Extra lead with
            // their bytes unchanged, and the new XML part comes last.
            Assert.Equal(video.Concat(Extra), File.ReadAllBytes(path).Take(video.Length + Extra.Length));
            using (FileStream fs = File.OpenRead(path))
            {
                VideoInfo info = Helper.GetVideoInfo(fs);
                Assert.Equal(new[] { "video/mp4", "image/png", "text/xml" }, info.Streams.Select(x => x.MimeType));
                Assert.Equal("Új", info.Xml.Element("title").Value);
            }
        }

        [Fact]
        public void SaveXmlAddsTheMissingXmlPart()
        {
            byte[] video = Part("video/mp4", File.ReadAllBytes(Video(2)));
            string path = Write(video);
            Helper.SaveXml(path, XElement.Parse("<prez><title>Új</title></prez>"));
            Assert.Equal("Új", Saved(path).Element("title").Value);
            Assert.Equal(File.ReadAllBytes(Video(2)), PartData(path, "video/mp4"));
        }

        [Fact]
        public void SubtitlesSortByStartKeepingTiesAndResetOnce()
        {
            var items = new SubtitleItems();
            items.AddRange(new[] { 3, 1, 2, 1 }.Select((s, i) => new SubtitleItem { Start = TimeSpan.FromSeconds(s), End = TimeSpan.FromSeconds(s + 1), Text = "t" + i }));
            var changes = new System.Collections.Generic.List<ListChangedType>();
            items.ListChanged += (s, e) => changes.Add(e.ListChangedType);
            items.Sort();
            Assert.Equal(new[] { "t1", "t3", "t2", "t0" }, items.Select(x => x.Text));
            // The two items starting at 1 s keep their order, t1 before t3. Sort raises only a
            // single Reset for the whole reorder.
            Assert.Equal(ListChangedType.Reset, Assert.Single(changes));
        }
    }
}
