/*
 * Calls the FFMPEG wrapper directly. The tests probe stream info and duration, run a transcode
 * with progress callbacks, start a generated-source job and stop it by sending q, and list
 * DirectShow devices and their resolutions. Asynchronous runs report their end as a null output
 * line, which the tests turn into events awaited with timeouts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using static MiviNia.Tests.Ui;

namespace MiviNia.Tests
{
    public class FfmpegTests
    {
        [Fact]
        public void StreamInfoListsVideoAndAudio()
        {
            string[] streams = FFMPEG.GetStreamInfo(Video(2));
            Assert.Equal(2, streams.Length);
            Assert.Contains("Video: mpeg4", streams[0]);
            Assert.Contains("Audio: aac", streams[1]);
            Assert.Contains("Duration: 00:00:02", FFMPEG.Run("-i \"" + Video(2) + "\""));
        }

        [Fact]
        public void ProgressGrowsAndEndsComplete()
        {
            var reports = new List<Tuple<TimeSpan, TimeSpan>>();
            var ended = new ManualResetEventSlim();
            bool eof = false;
            string target = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".mp4");
            // -re reads the input at its native rate, so the two-second clip takes about two
            // seconds and several progress reports arrive partway through.
            FFMPEG.RunWithProgress("-y -re -i \"" + Video(2) + "\" -c:v mpeg4 \"" + target + "\"", (current, total) =>
            {
                lock (reports)
                    reports.Add(Tuple.Create(current, total));
                // The line callback sets eof on the null line, and only a progress report arriving
                // after that sets ended.
                if (eof)
                    ended.Set();
            }, line => eof = line == null);
            Assert.True(ended.Wait(20000));

            // All reports but the last must rise in order, with at least two strictly between zero
            // and two seconds. The last must be exactly two of two seconds.
            TimeSpan[] during = reports.Take(reports.Count - 1).Select(x => x.Item1).ToArray();
            Assert.True(during.Count(x => x > TimeSpan.Zero && x < TimeSpan.FromSeconds(2)) >= 2);
            Assert.Equal(during.OrderBy(x => x), during);
            Assert.Equal(Tuple.Create(TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(2)), reports.Last());
        }

        [Fact]
        public void StartedJobStopsOnQ()
        {
            string target = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".mp4");
            var running = new ManualResetEventSlim();
            var ended = new ManualResetEventSlim();
            // lavfi testsrc generates frames with no input file. The first frame= status line
            // marks the job as running.
            FFMPEG job = FFMPEG.Start("-y -re -f lavfi -i testsrc=size=160x120:rate=10 -c:v mpeg4 \"" + target + "\"", line =>
            {
                if (line == null)
                    ended.Set();
                else if (line.StartsWith("frame="))
                    running.Set();
            });
            Assert.True(running.Wait(20000));
            // Sending q stops the job. The output file it leaves must still probe as mpeg4.
            job.SendString("q");
            Assert.True(ended.Wait(20000));
            Assert.Contains("Video: mpeg4", FFMPEG.GetStreamInfo(target)[0]);
        }

        [Fact]
        public void DirectShowDevicesAndSizesAreListed()
        {
            Tuple<string[], string[]> devices = FFMPEG.ListDirectShowDevices();
            Assert.Equal(new[] { "Stand-in Camera" }, devices.Item1);
            Assert.Equal(new[] { "Stand-in Microphone" }, devices.Item2);
            Assert.Equal(new[] { "320x240@30fps", "640x480@30fps", "1280x720@30fps" },
                FFMPEG.GetResolutions(devices.Item1[0]).Select(x => x.ToString()));
        }
    }
}
