using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace MiviNia
{
    public class VideoStreamInfo
    {
        public string MimeType;
        /// <summary>Position of the part's first data byte in the file.</summary>
        public long Offset;
        public int Length;
    }

    public class VideoInfo
    {
        public List<VideoStreamInfo> Streams = new List<VideoStreamInfo>();
        /// <summary>Root of the text/xml part, or null when the file has none.</summary>
        public XElement Xml;
    }

    /// <summary>
    /// A presentation file is a sequence of parts to the end of the file. Each part is a header of
    /// "Name: value" lines holding at least Content-Type and Content-Length, an empty line, then
    /// exactly Content-Length bytes of data.
    /// </summary>
    public static class Helper
    {
        private const string XmlType = "text/xml";
        private const string VideoType = "video/mp4";

        public static VideoInfo GetVideoInfo(Stream stream)
        {
            var info = new VideoInfo();
            while (stream.Position < stream.Length)
            {
                Dictionary<string, string> header = ReadHeader(stream);
                string type, length;
                int len;
                if (!header.TryGetValue("Content-Type", out type) || !header.TryGetValue("Content-Length", out length)
                    || !int.TryParse(length, out len) || len < 0 || stream.Position + len > stream.Length)
                    throw new InvalidDataException("Hibás fejléc a(z) " + stream.Position + ". bájtnál.");
                var part = new VideoStreamInfo { MimeType = type, Offset = stream.Position, Length = len };
                info.Streams.Add(part);
                if (type == XmlType)
                {
                    var data = new MemoryStream();
                    CopyBytes(stream, data, len);
                    data.Position = 0;
                    info.Xml = XDocument.Load(data).Root;
                }
                else
                    stream.Position += len;
            }
            if (info.Streams.Count == 0)
                throw new InvalidDataException("Üres fájl.");
            return info;
        }

        /// <summary>
        /// Reads "Name: value" lines up to the empty line. Any byte that is not printable ASCII, or a
        /// line without a colon, means the stream is not a presentation.
        /// </summary>
        private static Dictionary<string, string> ReadHeader(Stream stream)
        {
            var header = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var line = new StringBuilder();
            while (true)
            {
                int b = stream.ReadByte();
                if (b == '\n')
                {
                    string s = line.ToString().TrimEnd('\r');
                    if (s.Length == 0)
                        return header;
                    int colon = s.IndexOf(':');
                    if (colon <= 0)
                        throw new InvalidDataException("Hibás fejlécsor: " + s);
                    header[s.Substring(0, colon).Trim()] = s.Substring(colon + 1).Trim();
                    line.Clear();
                }
                else if (b == '\r' || b == '\t' || (b >= 0x20 && b < 0x7f))
                    line.Append((char)b);
                else
                    throw new InvalidDataException("Hibás fejléc.");
            }
        }

        /// <summary>
        /// Copies bytes from the current position of <paramref name="from"/>; the buffer size
        /// matches the editors' temp-file copy.
        /// </summary>
        private static void CopyBytes(Stream from, Stream to, long count)
        {
            byte[] buffer = new byte[1048576];
            while (count > 0)
            {
                int n = from.Read(buffer, 0, (int)Math.Min(count, buffer.Length));
                if (n <= 0)
                    throw new EndOfStreamException();
                to.Write(buffer, 0, n);
                count -= n;
            }
        }

        /// <summary>
        /// Rewrites the file with <paramref name="xroot"/> as its text/xml part. Every other part,
        /// header and data, is copied byte for byte in its order, and the XML part follows them.
        /// </summary>
        public static void SaveXml(string filename, XElement xroot)
        {
            byte[] xml = Encoding.UTF8.GetBytes(xroot.ToString());
            byte[] xmlHeader = Encoding.ASCII.GetBytes("Content-Type: " + XmlType + "\nContent-Length: " + xml.Length + "\n\n");
            string temp = filename + ".tmp";
            using (FileStream input = File.OpenRead(filename))
            using (FileStream output = File.Create(temp))
            {
                long partStart = 0;
                foreach (VideoStreamInfo part in GetVideoInfo(input).Streams)
                {
                    if (part.MimeType != XmlType)
                    {
                        input.Position = partStart;
                        CopyBytes(input, output, part.Offset + part.Length - partStart);
                    }
                    partStart = part.Offset + part.Length;
                }
                output.Write(xmlHeader, 0, xmlHeader.Length);
                output.Write(xml, 0, xml.Length);
            }
            File.Delete(filename);
            File.Move(temp, filename);
        }

        /// <summary>Writes the video/mp4 part to <paramref name="target"/> as a plain MP4 file.</summary>
        public static void ExportVideo(string filename, string target)
        {
            using (FileStream input = File.OpenRead(filename))
            {
                VideoStreamInfo video = GetVideoInfo(input).Streams.First(x => x.MimeType == VideoType);
                input.Position = video.Offset;
                using (FileStream output = File.Create(target))
                    CopyBytes(input, output, video.Length);
            }
        }
    }
}
