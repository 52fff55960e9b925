/*
 * Checks three lighting and zone modules through HostRun.Step, which returns the feedback lines a
 * step produces. The zone controller keeps five effect flags. The global controller switches its
 * level between its slider and zero. The per-light controller takes its level from the local or
 * the global slider, whichever is active.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    public class ZoneAndLightingTests
    {
        private const string ZONE = "SENSOR_ZONE_CONTROLLER_V1_0";
        private const string GLOBAL = "LIGHTING_CONTROLLER_GLOBAL_V1_0";
        private const string LIGHT = "LIGHTING_CONTROLLER_V1_0";

        [Fact]
        public void ZoneEffectsToggleAndAreForcedWithRotateAndFlipExclusive()
        {
            HostRun run = new HostRun(ZONE);
            string[] effects = { "ROTATE", "FLIP", "AUDIO", "CASUALTY", "EXPLOSION" };
            // Rotate and flip exclude each other. LOCAL_FLIP_TOGGLE after rotate gives 01000, and
            // GLOBAL_FLIP_ON gives 01111, forcing flip on and rotate off. GLOBAL_ROTATE_OFF with
            // rotate already off still reports every flag, and GLOBAL_FLIP_OFF clears only flip.
            foreach (string step in new[]
            {
                "LOCAL_ROTATE_TOGGLE 10000", "LOCAL_FLIP_TOGGLE 01000", "GLOBAL_ROTATE_OFF 01000", "GLOBAL_ROTATE_ON 10000",
                "LOCAL_CASUALTY_TOGGLE 10010", "LOCAL_AUDIO_TOGGLE 10110", "LOCAL_EXPLOSION_TOGGLE 10111", "GLOBAL_FLIP_ON 01111",
                "GLOBAL_AUDIO_OFF 01011", "GLOBAL_AUDIO_ON 01111", "GLOBAL_FLIP_OFF 00111", "LOCAL_CASUALTY_TOGGLE 00101",
            })
            {
                string bits = step.Split(' ')[1];
                // The five digits give the expected flags in the order of effects, so 10110 means
                // rotate, audio and casualty are on.
                Assert.Equal(string.Join(" ", effects.Select((e, i) => "LOCAL_" + e + "_FB=" + bits[i])), run.Step(step.Split(' ')[0]));
            }
        }

        [Fact]
        public void GlobalToggleTurnsOnAtTheSliderAndOffAtZero()
        {
            // The extra argument presets an input before the first step, here the global slider at
            // 30000.
            HostRun run = new HostRun(GLOBAL, GLOBAL + ".GLOBAL_SLIDER_LEVEL=30000");
            Assert.Equal("GLOBAL_ON_FB=1 GLOBAL_OFF_FB=0 SLIDERFEEDBACKOUT=30000 GLOBAL_LEVEL_OUT=30000", run.Step("GLOBAL_TOGGLE"));
            // Switching off sends level 0 but leaves the slider feedback at 30000.
            Assert.Equal("GLOBAL_ON_FB=0 GLOBAL_OFF_FB=1 SLIDERFEEDBACKOUT=30000 GLOBAL_LEVEL_OUT=0", run.Step("GLOBAL_TOGGLE"));
        }

        [Fact]
        public void GlobalSliderDrivesTheLevelOnlyWhileOn()
        {
            HostRun run = new HostRun(GLOBAL);
            // While off, a slider move updates only its feedback; the level stays at 0 until
            // GLOBAL_TOGGLE turns it on.
            Assert.Equal("SLIDERFEEDBACKOUT=1000 GLOBAL_LEVEL_OUT=0", run.Step("GLOBAL_SLIDER_LEVEL=1000"));
            run.Push("GLOBAL_TOGGLE");
            Assert.Equal("SLIDERFEEDBACKOUT=2000 GLOBAL_LEVEL_OUT=2000", run.Step("GLOBAL_SLIDER_LEVEL=2000"));
        }

        private static string Light(int on, int feedback, int level)
        {
            // Builds the lines a state change produces: the on and off feedbacks, the slider
            // feedback and the level, then, after " | ", the pulse for the new state.
            return "LIGHT_ON_FB=" + on + " LIGHT_OFF_FB=" + (1 - on) + " SLIDERFEEDBACKOUT=" + feedback + " LIGHT_LEVEL_OUT=" + level + (on == 1 ? " | LIGHT_ON_PULSE" : " | LIGHT_OFF_PULSE");
        }

        [Fact]
        public void LightToggleUsesTheLocalSliderAndLeavesGlobalMode()
        {
            HostRun run = new HostRun(LIGHT, LIGHT + ".LOCAL_SLIDER_LEVEL=20000", LIGHT + ".GLOBAL_SLIDER_LEVEL=50000");
            // Toggling on takes the local 20000, not the global 50000.
            Assert.Equal(Light(1, 20000, 20000), run.Step("LIGHT_TOGGLE"));
            Assert.Equal(Light(0, 20000, 0), run.Step("LIGHT_TOGGLE"));
            run.Step("GLOBAL_ON");
            // After GLOBAL_ON, the next toggle turns the light off and leaves global mode: the
            // slider feedback goes back to the local 20000.
            Assert.Equal(Light(0, 20000, 0), run.Step("LIGHT_TOGGLE"));
        }

        [Fact]
        public void GlobalOnTakesTheGlobalSliderAndGlobalOffSendsZero()
        {
            HostRun run = new HostRun(LIGHT, LIGHT + ".LOCAL_SLIDER_LEVEL=20000", LIGHT + ".GLOBAL_SLIDER_LEVEL=50000");
            run.Step("LIGHT_TOGGLE");
            // GLOBAL_ON takes its level from the global slider even though the light was already
            // on locally. GLOBAL_OFF turns it off and shows the local slider again.
            Assert.Equal(Light(1, 50000, 50000), run.Step("GLOBAL_ON"));
            Assert.Equal(Light(0, 20000, 0), run.Step("GLOBAL_OFF"));
        }

        [Fact]
        public void SlidersSetTheLevelOfTheActiveSource()
        {
            HostRun run = new HostRun(LIGHT, LIGHT + ".GLOBAL_SLIDER_LEVEL=40000");
            // While off, the local slider sets only its feedback; the level stays at 0.
            Assert.Equal("SLIDERFEEDBACKOUT=20000 LIGHT_LEVEL_OUT=0", run.Step("LOCAL_SLIDER_LEVEL=20000"));
            run.Step("LIGHT_TOGGLE");
            Assert.Equal("SLIDERFEEDBACKOUT=30000 LIGHT_LEVEL_OUT=30000", run.Step("LOCAL_SLIDER_LEVEL=30000"));
            // GLOBAL_ON replaces the local 30000 with the global 40000.
            Assert.Equal(Light(1, 40000, 40000), run.Step("GLOBAL_ON"));
            Assert.Equal("SLIDERFEEDBACKOUT=45000 LIGHT_LEVEL_OUT=45000", run.Step("GLOBAL_SLIDER_LEVEL=45000"));
            // A local slider move while in global mode takes over the level. The global slider at
            // 10000 then changes nothing, so the local move has left global mode.
            Assert.Equal("SLIDERFEEDBACKOUT=25000 LIGHT_LEVEL_OUT=25000", run.Step("LOCAL_SLIDER_LEVEL=25000"));
            Assert.Equal("SLIDERFEEDBACKOUT=25000 LIGHT_LEVEL_OUT=25000", run.Step("GLOBAL_SLIDER_LEVEL=10000"));
        }
    }
}
