/*
 * Drives the REACTIVE_TARGETS module through HostRun. SENSORINPUT produces nothing until ENABLE;
 * an armed hit pulses one TARGET_ output per target, and DISABLE disarms it.
 */
using Xunit;

namespace Tests
{
    public class ReactiveTargetsTests
    {
        [Fact]
        public void SensorHitsActOnlyWhileArmed()
        {
            HostRun run = new HostRun("REACTIVE_TARGETS");
            run.Push("SENSORINPUT[1]");
            Assert.Empty(run.Lines);
            // ENABLE is pushed twice, and the module is still armed afterwards.
            run.Push("ENABLE", "ENABLE", "SENSORINPUT[1]");
            Assert.Equal("TARGET_0[1] TARGET_0[2] TARGET_90[3]", run.Pulses("TARGET_"));
            run.Clear();
            run.Push("DISABLE", "SENSORINPUT[1]");
            Assert.Empty(run.Lines);
        }

        [Fact]
        public void ArmedSensorHitPulsesOneOutputPerTarget()
        {
            HostRun run = new HostRun("REACTIVE_TARGETS");
            run.Push("ENABLE", "SENSORINPUT[4]");
            Assert.Equal("TARGET_0[1] TARGET_180[2] TARGET_90[3]", run.Pulses("TARGET_"));
            run.Clear();
            run.Push("SENSORINPUT[6]");
            // The set of outputs pulsed depends on which sensor was hit: input 4 and input 6 pulse
            // different outputs.
            Assert.Equal("TARGET_180[1] TARGET_180[2] TARGET_0[3]", run.Pulses("TARGET_"));
        }
    }
}
