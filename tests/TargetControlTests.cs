/*
 * Runs step sequences through both target-control module versions and compares the TX lines they
 * emit, including the half-second delay before the ping reply.
 */
using System.Diagnostics;
using System.Linq;
using Xunit;

namespace Tests
{
    public class TargetControlTests
    {
        private const string V2 = "SIMPL_TARGET_CONTROL_V_2_0";
        private const string V1 = "SIMPL_TARGET_CONTROL_V_1_0";

        /// <summary>The TX lines (as Step gives them) for commands separated by "|".</summary>
        private static string Tx(string commands)
        {
            // Each command becomes TX=command\r\n with the escapes written out literally, joined
            // by spaces. For example, "CS1,0;|CSalive;" gives "TX=CS1,0;\r\n TX=CSalive;\r\n".
            return string.Join(" ", commands.Split('|').Select(c => "TX=" + c + "\\r\\n"));
        }

        [Theory]
        [InlineData(V2, "CS22,10;|CS22,45;|CS22,10;|CS22,95;|CS22,135;|CS22,100;|CS22,180;|CS22,100;|CS22,10;")]
        [InlineData(V1, "CS22,10;|CS22,45;|CS22,95;|CS22,135;|CS22,180;|CS22,100;|CS22,10;")]
        public void TwistSendsMovesAndSkipsWhereTheTargetIs(string module, string expected)
        {
            // The first T_90 sends nothing, and repeated steps are skipped. T_90 is sent as 95
            // after T_0 but as 100 after T_135 or T_180. Version 1 sends two moves fewer: nothing
            // for the T_0 after T_45 or for the T_90 after T_135.
            Assert.Equal(Tx(expected), new HostRun(module).Step("T_90", "T_0", "T_45", "T_0", "T_90", "T_90", "T_135", "T_90", "T_180", "T_180", "T_90", "T_0"));
        }

        [Theory]
        [InlineData(V2)]
        [InlineData(V1)]
        public void FlipSends85WhileTarget5IsOn(string module)
        {
            // While TARGET_5 is 1, F_90 is sent as 85 instead of 90, and repeated flips still send
            // nothing.
            Assert.Equal(Tx("CS6,90;|CS6,0;|CS6,85;|CS6,0;"), new HostRun(module).Step("F_90", "F_0", "TARGET_5=1", "F_90", "F_90", "F_0", "F_0"));
        }

        [Theory]
        [InlineData(V2)]
        [InlineData(V1)]
        public void PingSendsAliveHalfASecondLater(string module)
        {
            HostRun run = new HostRun(module);
            Stopwatch watch = Stopwatch.StartNew();
            Assert.Equal(Tx("CS1,0;|CSalive;"), run.Step("PING"));
            // The check allows 490 ms rather than 500, to leave slack for the timer.
            Assert.True(watch.ElapsedMilliseconds >= 490, watch.ElapsedMilliseconds + " ms");
        }

        [Theory]
        [InlineData(V2)]
        [InlineData(V1)]
        public void CalibrationIsAlwaysSent(string module)
        {
            // Calibration is sent even when repeated: CS19,1 and CS3,1 each appear twice, while
            // the repeated moves do not.
            Assert.Equal(Tx("CS22,180;|CS19,1;|CS19,1;|CS6,0;|CS3,1;|CS3,1;"), new HostRun(module).Step("T_180", "CALIBRATE_T", "CALIBRATE_T", "F_0", "CALIBRATE_F", "CALIBRATE_F"));
        }
    }
}
