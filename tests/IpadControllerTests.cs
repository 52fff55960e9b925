/*
 * Tests of IPADCONTROLLER_V1_0 page, subpage and popup logic; Step sends one input and returns the
 * feedback lines it caused as text, compared with strings built by Page and Cleared. A page change
 * always gives seven lines, one per page, with only one lit. WELCOME_TIMEOUT=2 makes idle pages
 * fall back to welcome after about two seconds.
 */
using System.Diagnostics;
using System.Linq;
using Xunit;

namespace Tests
{
    public class IpadControllerTests
    {
        private const string M = "IPADCONTROLLER_V1_0";

        /// <summary>The page feedback lines with only page lit (0 welcome ... 6 live transport).</summary>
        private static string Page(int page)
        {
            string[] pages = { "WELCOME", "MAIN", "SETTINGS", "ADMIN", "CCTV_PB", "CCTV_PLAYBACK_TRANSPORT", "CCTV_LIVE_TRANSPORT" };
            // Page(1) gives "PAGE_WELCOME_FB=0 PAGE_MAIN_FB=1 PAGE_SETTINGS_FB=0" and so on
            // through all seven.
            return string.Join(" ", pages.Select((p, i) => "PAGE_" + p + "_FB=" + (i == page ? 1 : 0)));
        }

        /// <summary>Every element of the arrays cleared, then lit set to 1 when given.</summary>
        private static string Cleared(string[] arrays, string lit)
        {
            // Each array has nine elements and all are listed as 0 first, so the lit element
            // appears twice, cleared and then set to 1.
            string zeros = string.Join(" ", arrays.SelectMany(a => Enumerable.Range(1, 9).Select(i => a + "[" + i + "]=0")));
            return lit == null ? zeros : zeros + " " + lit + "=1";
        }

        [Fact]
        public void StartUpShowsWelcome()
        {
            Assert.Equal(Page(0), new HostRun(M).Text());
        }

        [Fact]
        public void PageRequestsLightOnePageAndIdlePagesReturnToWelcome()
        {
            HostRun run = new HostRun(M, M + ".WELCOME_TIMEOUT=2");
            Assert.Equal(Page(0), run.Step("PAGE_WELCOME_REQ"));
            foreach (string step in new[] { "PAGE_MAIN_REQ 1", "PAGE_ADMIN_REQ 3", "PAGE_CCTV_PLAYBACK_REQ 4", "PAGE_CCTV_LIVE_TRANSPORT_REQ 6" })
            {
                // The expected page number is the step's last character, e.g. '6' minus '0' gives
                // 6.
                int page = step[step.Length - 1] - '0';
                Stopwatch watch = Stopwatch.StartNew();
                Assert.Equal(Page(page), run.Step(step.Split(' ')[0]));
                // Fourteen lines are the seven from the request plus seven from the timeout's
                // return to welcome, and the watch requires at least 1950 ms of the 2 s timeout.
                run.WaitUntil(lines => lines.Length == 14);
                Assert.True(watch.ElapsedMilliseconds >= 1950, watch.ElapsedMilliseconds + " ms");
                Assert.Equal(Page(page) + " " + Page(0), run.Text());
            }
            run.Step("PAGE_MAIN_REQ");
            // The playback transport page does not time out: after 3000 ms it is still the only
            // page lit.
            Assert.Equal(Page(5), run.Step("PAGE_CCTV_PLAYBACK_TRANSPORT_REQ"));
            run.Send("sleep 3000");
            Assert.Equal(Page(5), run.Text());
            // RESTART_TIMEOUT gives no feedback at once, but the welcome page follows once the
            // timeout runs out.
            Assert.Equal("", run.Step("RESTART_TIMEOUT"));
            run.WaitUntil(lines => lines.Length == 7);
            Assert.Equal(Page(0), run.Text());
        }

        [Fact]
        public void SettingsCloseLandsOnMainAndClearsTheSubpage()
        {
            HostRun run = new HostRun(M);
            Assert.Equal("SUBPAGE_TARGETSETTINGS_FB=1", run.Step("SUBPAGE_TARGET_SETTINGS_REQ"));
            // A page request first clears the open subpage.
            Assert.Equal("SUBPAGE_TARGETSETTINGS_FB=0 " + Page(2), run.Step("PAGE_SETTINGS_REQ"));
            Assert.Equal("SUBPAGE_TARGETSETTINGS_FB=1", run.Step("SUBPAGE_TARGET_SETTINGS_REQ"));
            Assert.Equal("SUBPAGE_TARGETSETTINGS_FB=0", run.Step("SUBPAGE_TARGET_SETTINGS_CLOSE"));
            run.Push("SUBPAGE_TARGET_SETTINGS_REQ");
            // PAGE_SETTING_CLOSE both clears the subpage and lands on main.
            Assert.Equal("SUBPAGE_TARGETSETTINGS_FB=0 " + Page(1), run.Step("PAGE_SETTING_CLOSE"));
        }

        [Fact]
        public void ZoneSelectLightsOnlyItsZone()
        {
            Assert.Equal(Cleared(new[] { "ZONECONTROL_FB" }, "ZONECONTROL_FB[2]"), new HostRun(M).Step("ZONESELECT[2]"));
        }

        [Fact]
        public void PopupRequestLightsOnlyItsFeedbackAndCloseClearsAll()
        {
            HostRun run = new HostRun(M);
            string[] popups = { "ZONE_EXPLOSION_POPUP_FB", "ZONE_CASUALTY_POPUP_FB", "ZONE_TARGET_POPUP_FB" };
            Assert.Equal(Cleared(popups, "ZONE_EXPLOSION_POPUP_FB[3]"), run.Step("ZONE_EXPLOSION_POPUP_REQ[3]"));
            Assert.Equal(Cleared(popups, "ZONE_CASUALTY_POPUP_FB[9]"), run.Step("ZONE_CASUALTY_POPUP_REQ[9]"));
            Assert.Equal(Cleared(popups, "ZONE_TARGET_POPUP_FB[1]"), run.Step("ZONE_TARGET_POPUP_REQ[1]"));
            // Closing gives all 27 elements at 0 with none lit.
            Assert.Equal(Cleared(popups, null), run.Step("ZONE_CLOSE_POPUP_REQ"));
        }
    }
}
