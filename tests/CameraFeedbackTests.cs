/*
 * Xunit tests that drive the three camera-feedback module variants through a HostRun by pressing
 * DIV_4, DIV_8, DIV_16 and CAM_SELECT inputs, then compare the lit CAMERAS and ZONE outputs and
 * the pulses sent against strings built by Lights. Press reads back all 16 camera and 9 zone
 * outputs after each step, so a whole page state is compared as one string. Each test makes its
 * own HostRun, so state carries over only between presses within one test.
 */
using System.Diagnostics;
using System.Linq;
using Xunit;

namespace Tests
{
    public class CameraFeedbackTests
    {
        private const string V1 = "CAM_FEEDBACK";
        private const string V2 = "CAM_FEEDBACK_V2";
        private const string V3 = "CAM_FEEDBACK_V3";

        /// <summary>The lit cameras first to last and the lit zones, e.g. "CAMERAS 1 2 ZONE 9".</summary>
        private static string Lights(int first, int last, params int[] zones)
        {
            // With no zones the result ends in a bare word, e.g. Lights(5, 5) gives "CAMERAS 5
            // ZONE", which is what a single selected camera with no zones looks like.
            return "CAMERAS" + string.Concat(Enumerable.Range(first, last - first + 1).Select(i => " " + i)) + " ZONE" + string.Concat(zones.Select(i => " " + i));
        }

        /// <summary>
        /// Four pages of four cameras each, indexed 0 to 3, so tests wrap with i % 4.
        /// </summary>
        private static readonly string[] Quad = { Lights(1, 4, 8, 9), Lights(5, 8, 6, 7), Lights(9, 12, 2, 3, 4), Lights(13, 16, 1) };
        private static readonly string All = Lights(1, 16, 1, 2, 3, 4, 5, 6, 7, 8, 9);

        /// <summary>Pushes input and gives the lit outputs as Lights does, then " | " and the pulses sent.</summary>
        private static string Press(HostRun run, string module, string input)
        {
            string pulses = run.Step(input).Split(" | ").Skip(1).FirstOrDefault();
            string lit = "";
            foreach (string array in new[] { "CAMERAS", "ZONE" })
            {
                lit += (lit.Length > 0 ? " " : "") + array;
                for (int i = 1; i <= (array == "ZONE" ? 9 : 16); i++)
                {
                    string value = run.Last(module + "." + array + "[" + i + "]");
                    // An output of "0" is left out, "1" shows as its bare index and any other
                    // value as index=value, so an unexpected value still shows up in a failed
                    // comparison.
                    if (value != "0") lit += " " + i + (value == "1" ? "" : "=" + value);
                }
            }
            return pulses == null ? lit : lit + " | " + pulses;
        }

        [Theory]
        [InlineData(V1, false, "PULSE_DIV_4", "PULSE_DIV_32 PULSE_DIV_4")]
        [InlineData(V2, true, "PULSE_DIV_4 PULSE_DIV_4 PULSE_DIV_4 PULSE_DIV_4 PULSE_DIV_4", "PULSE_DIV_4 PULSE_DIV_4 PULSE_DIV_4 PULSE_DIV_4 PULSE_DIV_4")]
        [InlineData(V3, true, "PULSE_DIV_4", "PULSE_DIV_32 PULSE_DIV_4")]
        public void Div4StepsTheQuadPages(string module, bool keepsPosition, string wrap, string wrapWith32)
        {
            HostRun run = new HostRun(module);
            // Six presses visit pages 0, 1, 2, 3, 0, 1; only the fifth (i == 4) wraps to page 0
            // and expects the variant's wrap pulses, which for V2 are five PULSE_DIV_4.
            for (int i = 0; i < 6; i++) Assert.Equal(Quad[i % 4] + " | " + (i == 4 ? wrap : "PULSE_DIV_4"), Press(run, module, "DIV_4"));
            Press(run, module, "DIV_8");
            // After six presses the page was 1, so a variant that keeps its position goes on at
            // page 2 after the DIV_8 press, while the others start again at page 0.
            for (int page = keepsPosition ? 2 : 0; page < 4; page++) Assert.Equal(Quad[page] + " | PULSE_DIV_4", Press(run, module, "DIV_4"));
            run.Send("ENABLE_32=1");
            Stopwatch watch = Stopwatch.StartNew();
            // From page 3 this press wraps to page 0 with ENABLE_32 on; where the expected pulses
            // include PULSE_DIV_32, the press must take at least 1000 ms.
            Assert.Equal(Quad[0] + " | " + wrapWith32, Press(run, module, "DIV_4"));
            Assert.True(!wrapWith32.Contains("32") || watch.ElapsedMilliseconds >= 1000, watch.ElapsedMilliseconds + " ms");
        }

        [Theory]
        [InlineData(V1)]
        [InlineData(V2)]
        [InlineData(V3)]
        public void Div8TogglesTheHalves(string module)
        {
            HostRun run = new HostRun(module);
            Assert.Equal(Lights(1, 8, 6, 7, 8, 9), Press(run, module, "DIV_8"));
            Assert.Equal(Lights(9, 16, 1, 2, 3, 4), Press(run, module, "DIV_8"));
            Assert.Equal(Lights(1, 8, 6, 7, 8, 9), Press(run, module, "DIV_8"));
        }

        [Theory]
        [InlineData(V1, "PULSE_DIV_16", "PULSE_DIV_32 PULSE_DIV_16")]
        [InlineData(V2, "PULSE_DIV_16", "PULSE_DIV_16 PULSE_DIV_16", "PULSE_DIV_16")]
        [InlineData(V3, "PULSE_DIV_16", "PULSE_DIV_16")]
        public void Div16LightsEverything(string module, params string[] pulses)
        {
            HostRun run = new HostRun(module);
            for (int i = 0; i < pulses.Length; i++)
            {
                // Presses from the second on run with ENABLE_32 on, so V1 expects an extra
                // PULSE_DIV_32 and V2 two PULSE_DIV_16.
                if (i == 1) run.Send("ENABLE_32=1");
                Assert.Equal(All + " | " + pulses[i], Press(run, module, "DIV_16"));
            }
        }

        [Theory]
        [InlineData(V1)]
        [InlineData(V2)]
        [InlineData(V3)]
        public void CamSelectLightsOnlyThatCamera(string module)
        {
            HostRun run = new HostRun(module);
            // DIV_16 first lights everything, so the assertion shows that CAM_SELECT turns off
            // every other camera and all zones.
            Press(run, module, "DIV_16");
            Assert.Equal(Lights(5, 5), Press(run, module, "CAM_SELECT[5]"));
        }
    }
}
