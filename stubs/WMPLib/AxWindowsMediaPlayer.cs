// Stand-in for the Windows Media Player ActiveX control (AxWMPLib / WMPLib interop), which Mono
// can't host. It renders no video: it reads the file's duration with ffprobe, keeps a position that
// follows the wall clock while playing, raises PlayStateChange on the UI thread and paints the file
// name, position / duration and state as text. Only the members the forms call are here.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace WMPLib
{
    /// <summary>
    /// The real WMPPlayState also has scanning, buffering, waiting, transitioning, ready and
    /// reconnecting states, while this stub has five and never raises the others.
    /// </summary>
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsMediaEnded = 8
    }

    public class IWMPSettings
    {
        public bool autoStart = true;
    }

    public class IWMPMedia
    {
        public double duration { get; internal set; }
    }

    public class IWMPControls
    {
        private readonly AxWMPLib.AxWindowsMediaPlayer player;
        private readonly Stopwatch clock = new Stopwatch();
        private double basePosition;

        internal IWMPControls(AxWMPLib.AxWindowsMediaPlayer player)
        {
            this.player = player;
        }

        public IWMPMedia currentItem { get; } = new IWMPMedia();

        internal bool Playing { get { return clock.IsRunning; } }

        public double currentPosition
        {
            get { return Math.Min(basePosition + clock.Elapsed.TotalSeconds, currentItem.duration); }
            set
            {
                basePosition = Math.Max(0, Math.Min(value, currentItem.duration));
                if (clock.IsRunning)
                    clock.Restart();
                else
                    clock.Reset();
                player.Invalidate();
            }
        }

        public void play()
        {
            if (currentPosition >= currentItem.duration)
                currentPosition = 0;
            clock.Start();
            player.SetState(WMPPlayState.wmppsPlaying);
        }

        public void pause()
        {
            Hold(currentPosition);
            player.SetState(WMPPlayState.wmppsPaused);
        }

        public void stop()
        {
            Hold(0);
            player.SetState(WMPPlayState.wmppsStopped);
        }

        internal void End()
        {
            Hold(currentItem.duration);
            player.SetState(WMPPlayState.wmppsMediaEnded);
        }

        private void Hold(double position)
        {
            clock.Reset();
            basePosition = position;
        }
    }
}

namespace AxWMPLib
{
    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        private string url = "";
        private WMPLib.WMPPlayState state = WMPLib.WMPPlayState.wmppsUndefined;

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new WMPLib.IWMPControls(this);
            BackColor = Color.Black;
            ForeColor = Color.White;
            timer.Tick += (s, e) =>
            {
                if (Ctlcontrols.currentPosition >= Ctlcontrols.currentItem.duration)
                    Ctlcontrols.End();
                Invalidate();
            };
        }

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

        /// <summary>
        /// Here OcxState is only stored, and BeginInit and EndInit below do nothing, whereas AxHost
        /// uses an assigned OcxState to restore the control's saved properties.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public WMPLib.IWMPSettings settings { get; } = new WMPLib.IWMPSettings();

        public WMPLib.IWMPControls Ctlcontrols { get; }

        public string URL
        {
            get { return url; }
            // The real control opens a new URL asynchronously and reports transitional states
            // before playing. This stub stops, reads the duration synchronously and, with
            // autoStart, starts playing at once.
            set
            {
                Ctlcontrols.stop();
                url = value;
                Ctlcontrols.currentItem.duration = ProbeDuration(value);
                if (settings.autoStart)
                    Ctlcontrols.play();
            }
        }

        /// <summary>The container's duration in seconds, as Debian's ffprobe reports it.</summary>
        private static double ProbeDuration(string file)
        {
            var psi = new ProcessStartInfo("ffprobe", "-v error -show_entries format=duration -of csv=p=0 \"" + file + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                double duration;
                return double.TryParse(output.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out duration) ? duration : 0;
            }
        }

        internal void SetState(WMPLib.WMPPlayState newState)
        {
            state = newState;
            timer.Enabled = Ctlcontrols.Playing;
            Invalidate();
            PlayStateChange?.Invoke(this, new _WMPOCXEvents_PlayStateChangeEvent((int)newState));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = string.Format("{0}\n{1:hh\\:mm\\:ss\\.f} / {2:hh\\:mm\\:ss\\.f}\n{3}",
                Path.GetFileName(url),
                TimeSpan.FromSeconds(Ctlcontrols.currentPosition),
                TimeSpan.FromSeconds(Ctlcontrols.currentItem.duration),
                state.ToString().Substring(5));
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
