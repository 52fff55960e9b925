/*
 * Checks the RUNLOG module. START_RUN writes the current date and time into RUN_STRINGS slots 1 to
 * 10 in turn and republishes the whole list. RUN_SELECTED sets NVRPLAYSTRING from a slot's stamp,
 * and NVR_STOPPED shows Live Stream.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class RunLogTests
    {
        /// <summary>Checks a RUN_STRINGS value (date, 51 spaces, time) and gives its time, which must be now.</summary>
        private static DateTime Stamp(string runString)
        {
            // A 10-character date, 51 spaces and an 8-character time make 69 characters in all, so
            // the time always starts at index 61.
            Match match = Regex.Match(runString ?? "", @"^(\d{4}/\d\d/\d\d) {51}(\d\d:\d\d:\d\d)$");
            Assert.True(match.Success, runString);
            DateTime time = DateTime.ParseExact(match.Groups[1].Value + " " + match.Groups[2].Value, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            Assert.InRange(time, DateTime.Now.AddSeconds(-10), DateTime.Now);
            return time;
        }

        [Fact]
        public void StartRunStampsTenSlotsInTurn()
        {
            HostRun run = new HostRun("RUNLOG");
            List<string> stamps = new List<string>();
            for (int n = 1; n <= 11; n++)
            {
                // The sleep moves the clock past the tenth stamp's second, so the eleventh stamp,
                // which goes to slot 1, is strictly later.
                if (n == 11) run.Send("sleep 1100");
                run.Clear();
                run.Push("START_RUN");
                string stamp = run.Last("RUNLOG.RUN_STRINGS[" + (n == 11 ? 1 : n) + "]");
                DateTime time = Stamp(stamp);
                if (n == 11)
                {
                    Assert.True(time > Stamp(stamps[9]), "the eleventh run goes to slot 1");
                    stamps[0] = stamp;
                }
                else stamps.Add(stamp);
                // The expected output is a count of 0, then each stored stamp with its count and
                // slot. For two runs that is DISPLAY_RUNS_COUNT=1 RUN_STRINGS[1]=…
                // DISPLAY_RUNS_COUNT=2 RUN_STRINGS[2]=….
                IEnumerable<string> shown = stamps.SelectMany((s, i) => new[] { "DISPLAY_RUNS_COUNT=" + (i + 1), "RUN_STRINGS[" + (i + 1) + "]=" + s });
                Assert.Equal(string.Join(" ", new[] { "DISPLAY_RUNS_COUNT=0" }.Concat(shown)), run.Text());
            }
        }

        [Fact]
        public void RunSelectedPlaysItsSlot()
        {
            HostRun run = new HostRun("RUNLOG");
            run.Push("START_RUN", "START_RUN");
            string stamp = run.Last("RUNLOG.RUN_STRINGS[2]");
            Func<int, string> play = k =>
            {
                run.Clear();
                run.Push("RUN_SELECTED[" + k + "]");
                Assert.Equal("PLAYING_NOW", run.Pulses("PLAYING_NOW"));
                Assert.Equal(3, run.Lines.Length);
                return run.Last("RUNLOG.NVRPLAYSTRING");
            };
            // Slot 2 plays as its date with dashes plus hours and minutes, which are stamp
            // characters 61 to 65. Empty slot 3 gives a single space.
            Assert.Equal(stamp.Substring(0, 10).Replace('/', '-') + " " + stamp.Substring(61, 5), play(2));
            Assert.Equal(" ", play(3));
        }

        [Fact]
        public void NvrStoppedShowsLiveStream()
        {
            HostRun run = new HostRun("RUNLOG");
            run.Push("NVR_STOPPED");
            Assert.Equal(new[] { "RUNLOG.CURRENT_PLAYING_TXT_FB=Live Stream" }, run.Lines);
        }
    }
}
