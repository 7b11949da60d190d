/*
 * Launches the ffmpeg executable and reads its standard error line by line, since ffmpeg prints
 * its log there. Start, Run and RunSync differ in whether that reading runs on a background thread
 * and whether the caller waits for it. Where there is a handler, each of them ends by passing it a
 * null line. RunWithProgress turns the Duration and time= values in that text into progress
 * callbacks. The DirectShow helpers scrape device names, capture modes and stream lines from the
 * same output, and SendString writes to the stdin of a process that Start returned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MiviNia
{
	/** FFMPEG *******************************************************************/

	public class FFMPEG
	{
		/// <summary>
		/// Start's reader thread sets this to null once ffmpeg's output ends.
		/// </summary>
		public Process process { get; protected set; }

		protected FFMPEG(Process process)
		{
			this.process = process;
		}

		protected static Process Exec(string args, string workingDir)
		{
			string dir = Path.GetDirectoryName(typeof(FFMPEG).Assembly.Location);
			// When running from bin\Debug, that suffix is removed so ffmpeg.exe is looked up in
			// the project folder, e.g. C:\proj\bin\Debug becomes C:\proj.
			if (dir.EndsWith(@"\bin\Debug", StringComparison.InvariantCultureIgnoreCase))  // inside VS
				dir = dir.Substring(0, dir.Length - @"\bin\Debug".Length);
			var psi = new ProcessStartInfo(Path.Combine(dir, "ffmpeg.exe"));
			psi.Arguments = args;
			psi.WorkingDirectory = workingDir ?? dir;
			psi.UseShellExecute = false;
			// Redirecting stdin is what lets SendString reach the process, and stderr is the
			// stream every caller reads.
			psi.RedirectStandardInput =
			psi.RedirectStandardOutput =
			psi.RedirectStandardError = true;
			psi.CreateNoWindow = true;
			psi.StandardErrorEncoding =
			psi.StandardOutputEncoding = Encoding.UTF8;
			Debug.WriteLine("FFMPEG.Exec " + psi.FileName + " " + psi.Arguments);
			return Process.Start(psi);
		}

		/// <summary>
		/// Returns at once; the handler runs on a background thread for each line, then once with
		/// null.
		/// </summary>
		public static FFMPEG Start(string args, Action<string> lineHandler, string workingDir=null)
		{
			var p = Exec(args, workingDir);
			var st = p.StandardError;

			var res = new FFMPEG(p);
			var thread = new Thread(delegate() {
					string line;
					while ((line = st.ReadLine()) != null)
					{
						lineHandler(line);
					}
					// eof
					lineHandler(null);
					// Clears and releases process once the output ends, so SendString works only
					// while the command is still writing output.
					res.process = null;
					p.Dispose();
				});
			// The thread is not joined, so the returned object outlives the call while output is
			// still arriving.
			thread.Start();

			return res;
		}

		/// <summary>
		/// With a handler, lines arrive on a background thread and the method returns null at once;
		/// without one, it blocks until end of output and returns the collected text.
		/// </summary>
		public static string Run(string args, Action<string> lineHandler=null, string workingDir=null)
		{
			var p = Exec(args, workingDir);
			var st = p.StandardError;

			StringBuilder sb = new StringBuilder();
			var thread = new Thread(delegate() {
					string line;
					while ((line = st.ReadLine()) != null)
					{
						if (lineHandler != null) lineHandler(line);
						else sb.AppendLine(line);
					}
					// eof
					if (lineHandler != null) lineHandler(null);
					p.Dispose();
				});
			thread.Start();
			// Without a handler the caller asks for the text, so it waits for the whole output.
			if (lineHandler == null)
				thread.Join();

			return lineHandler == null ? sb.ToString() : null;
		}

		/// <summary>
		/// Reads on the calling thread, so it always blocks until ffmpeg closes stderr.
		/// </summary>
		public static string RunSync(string args, Action<string> lineHandler=null, string workingDir=null)
		{
			var p = Exec(args, workingDir);
			var st = p.StandardError;

			StringBuilder sb = new StringBuilder();
			string line;
			while ((line = st.ReadLine()) != null)
			{
				if (lineHandler != null) lineHandler(line);
				else sb.AppendLine(line);
			}
			// eof
			if (lineHandler != null) lineHandler(null);
			p.Dispose();

			return lineHandler == null ? sb.ToString() : null;
		}

		// progressHandler(current,total), handler:(line) 
		public static void RunWithProgress(string args, Action<TimeSpan, TimeSpan> progressHandler, Action<string> linehandler = null, string workingDir = null)
		{
			// Stays zero until an Input block reports a duration, so any progress reported before
			// that has a total of zero.
			TimeSpan duration = TimeSpan.Zero;
			var re_duration =  new Regex("Duration: (\\d{2}:\\d{2}:\\d{2}(?:.\\d+)?)");
			var re_time =  new Regex("time=(\\d{2}:\\d{2}:\\d{2}(?:.\\d+)?)");
			// Collects the lines of one header section, because indented lines continue the
			// current section.
			string block = "";
			Run(args,
				 s =>
					 {
						 Debug.WriteLine(s);
						 if (linehandler != null) linehandler(s);
						 if (s == null)
						 {
							 // At end of output, reports duration as both current and total to
							 // signal completion.
							 progressHandler(duration, duration);
						 }
						 else
						 {
							 TimeSpan t;
							 // Progress lines begin with frame=, and time=00:01:30.50 parses to 1
							 // min 30.5 s as the current position.
							 if (s.StartsWith("frame="))
							 {
								 var m = re_time.Match(s);
								 if (m.Success && TimeSpan.TryParse(m.Groups[1].Value, out t))
								 {
									 progressHandler(t, duration);
								 }
								 block = "";
							 }
							 else if (!s.StartsWith(" "))
							 {
								 // A non-indented line closes the previous section; if that
								 // section was an input header, its Duration is used, keeping the
								 // largest across several inputs.
								 if (block.StartsWith("Input #"))
								 {
									 // Duration:
									 var m = re_duration.Match(block);
									 if (m.Success && TimeSpan.TryParse(m.Groups[1].Value, out t) && t > duration)
									 {
										 duration = t;
										 progressHandler(TimeSpan.Zero, duration);
									 }
								 }
								 block = "";
							 }
							 block += s + "\r\n";
						 }
					 },
				 workingDir);
		}

		/// <summary>
		/// Works only while process is non-null, i.e. before Start's reader has reached end of
		/// output.
		/// </summary>
		public void SendString(string s)
		{
			process.StandardInput.Write(s);
			process.StandardInput.Flush();
		}

		public static Tuple<string[], string[]> ListDirectShowDevices()
		{
			List<string> videodevs = new List<string>();
			List<string> audiodevs = new List<string>();
			string state = null;

			RunSync("-list_devices true -f dshow -i dummy", s =>
			{
				if (s!= null && s.StartsWith("[dshow"))
				{	// skip the header part
					var i = s.IndexOf(']');
					// Drops the bracketed prefix and the space after ']'.
					if (i >= 0)
						s = s.Substring(i + 2);

					// Section headings set state, and indented quoted lines after a heading are
					// device names for that section.
					if (s.IndexOf("DirectShow video devices", StringComparison.InvariantCultureIgnoreCase) >= 0)
						state = "video";
					else if (s.IndexOf("DirectShow audio devices", StringComparison.InvariantCultureIgnoreCase) >= 0)
						state = "audio";
					else if (s.StartsWith(" "))
					{
						if (state == "video")
							videodevs.Add(s.TrimStart(' ').Trim('"'));
						else if (state == "audio")
							audiodevs.Add(s.TrimStart(' ').Trim('"'));
					}
				}
			});
			
			// Item1 holds video device names, Item2 audio device names.
			return Tuple.Create(videodevs.ToArray(), audiodevs.ToArray());
		}

		public class SizeFps : IComparable<SizeFps>
		{
			public int Width, Height, Fps;

			public SizeFps(int width, int height, int fps)
			{
				Width = width;
				Height = height;
				Fps = fps;
			}

			public override string ToString()
			{
				return string.Format("{0}x{1}@{2}fps", Width, Height, Fps);
			}

			public override bool Equals(object obj)
			{
				var other = obj as SizeFps;
				return other != null && Width == other.Width && Height == other.Height && Fps == other.Fps;
			}

			public override int GetHashCode()
			{
				return (Width * 397 ^ Height) * 397 ^ Fps;
			}

			public Size ToSize()
			{
				return new Size(Width, Height);
			}

			public int CompareTo(SizeFps other)
			{
				// Orders by width, then height, then fps.
				if (Width != other.Width) return Width - other.Width;
				if (Height != other.Height) return Height - other.Height;
				return Fps - other.Fps;
			}

			public static SizeFps Parse(string p)
			{
				// 1280x720@30fps
				var parts = p.Split(new[] { 'x', '@', 'f' });
				// Splitting "1280x720@30fps" on x, @ and f gives "1280", "720", "30", "ps"; only
				// the first three are used.
				return new SizeFps(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
			}
		}

		// ffmpeg -f dshow -list_options true -i video="c920PWM"
		public static SizeFps[] GetResolutions(string videoDevice)
		{
			var res = new List<SizeFps>();

			// Matches dshow option lines with "max s=WxH fps=N", taking the maximum size and rate
			// each line reports.
			var re = new Regex(@"\[dshow.*\s+.*max s=(\d+)x(\d+) fps=(\d+)");
			// Quotes in the device name are backslash-escaped, and a null name becomes empty.
			RunSync("-f dshow -list_options true -i video=\"" + (videoDevice ?? "").Replace("\"", "\\\"") + "\"", s => {
				if (s == null) return;
				var m = re.Match(s);
				if (m.Success)
				{
					res.Add(new SizeFps(int.Parse(m.Groups[1].Value),
						int.Parse(m.Groups[2].Value),
						int.Parse(m.Groups[3].Value)));
				}
			});

			// OrderBy uses CompareTo, and Distinct uses Equals and GetHashCode to drop repeated
			// modes.
			return res.OrderBy(x=>x).Distinct().ToArray();	// sorted by size ascending
		}

		// ffmpeg -i input.mp4
		public static string[] GetStreamInfo(string filename)
		{
			var res = new List<string>();

			var re_stream = new Regex(@"^\s*Stream #");
			RunSync("-i \"" + (filename ?? "").Replace("\"", "\\\"") + "\"", s => {
				if (s == null) return;
				var m = re_stream.Match(s);
				if (m.Success)
				{
					// Keeps the text after leading whitespace and "Stream #", e.g. "  Stream #0:0:
					// Video" yields "0:0: Video".
					res.Add(s.Substring(m.Groups[0].Length));
				}
			});

			return res.ToArray();
		}
	}
}
