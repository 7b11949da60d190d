using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace MiviNia.Tests
{
    /// <summary>Test files made at test time, and a user's hands on the forms.</summary>
    static class Ui
    {
        public static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mivinia-tests-" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>A small MP4 of the given length from ffmpeg's lavfi sources.</summary>
        public static string Video(int seconds)
        {
            string path = Path.Combine(Dir, "v" + seconds + ".mp4");
            if (!File.Exists(path))
                using (Process p = Process.Start("ffmpeg", "-v error -y -f lavfi -i testsrc=size=160x120:rate=10 -f lavfi -i sine -t " + seconds + " -c:v mpeg4 -c:a aac " + path))
                {
                    p.WaitForExit();
                    Assert.Equal(0, p.ExitCode);
                }
            return path;
        }

        public static byte[] Part(string type, byte[] data)
        {
            byte[] header = Encoding.ASCII.GetBytes("Content-Type: " + type + "\nContent-Length: " + data.Length + "\n\n");
            return header.Concat(data).ToArray();
        }

        /// <summary>A new presentation file: the video part, then the XML part unless xml is null.</summary>
        public static string Prez(string xml, int seconds = 3)
        {
            string path = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".prez");
            File.WriteAllBytes(path, Part("video/mp4", File.ReadAllBytes(Video(seconds))).Concat(xml == null ? new byte[0] : Part("text/xml", Encoding.UTF8.GetBytes(xml))).ToArray());
            return path;
        }

        /// <summary>The XML part of a presentation, as Helper.GetVideoInfo reads it.</summary>
        public static XElement Saved(string path)
        {
            using (FileStream fs = File.OpenRead(path))
                return Helper.GetVideoInfo(fs).Xml;
        }

        /// <summary>The data of the file's first part of the given type, found by Helper.GetVideoInfo.</summary>
        public static byte[] PartData(string path, string type)
        {
            using (FileStream fs = File.OpenRead(path))
            {
                VideoStreamInfo part = Helper.GetVideoInfo(fs).Streams.First(x => x.MimeType == type);
                var data = new byte[part.Length];
                fs.Position = part.Offset;
                fs.Read(data, 0, data.Length);
                return data;
            }
        }

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static void Click(Form f, string button)
        {
            Get<Button>(f, button).PerformClick();
        }

        /// <summary>Raises a control's event through its protected On... method, as the user's action does.</summary>
        public static void Raise(Control c, string on, EventArgs e)
        {
            c.GetType().GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        public static void Key(Control c, Keys key)
        {
            Raise(c, "OnKeyUp", new KeyEventArgs(key));
        }

        /// <summary>Sets a text box's text the way typing does, marking it modified.</summary>
        public static void Type(Form f, string textBox, string text)
        {
            TextBox tb = Get<TextBox>(f, textBox);
            tb.Text = text;
            tb.Modified = true;
        }

        public static void Pump(int ms)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void WaitFor(Func<bool> condition, int ms = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(sw.ElapsedMilliseconds < ms, "timed out");
                Pump(20);
            }
        }

        /// <summary>Whether an editor has its video ready (FEdit has none).</summary>
        public static bool Loaded(Form f)
        {
            FieldInfo player = f.GetType().GetField("mediaPlayer", BindingFlags.NonPublic | BindingFlags.Instance);
            return player == null || ((AxWMPLib.AxWindowsMediaPlayer)player.GetValue(f)).URL != "";
        }

        /// <summary>Shows an editor as the start window does, and waits for its video.</summary>
        public static T Open<T>(T f) where T : Form
        {
            IntPtr handle = f.Handle;
            f.Show();
            WaitFor(() => Loaded(f));
            return f;
        }

        /// <summary>
        /// Runs act while a timer answers the windows it opens: each message box is noted and
        /// closed, and each new form is handed to answer until answer returns true.
        /// </summary>
        public static List<string> Answering(Action act, Func<Form, bool> answer = null)
        {
            var messages = new List<string>();
            var done = Application.OpenForms.Cast<Form>().ToList();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add(Get<string>(f, "msgbox_text"));
                            f.Close();
                        }
                        else if (!done.Contains(f) && answer != null && answer(f))
                            done.Add(f);
                    }
                };
                timer.Start();
                act();
            }
            return messages;
        }
    }
}
