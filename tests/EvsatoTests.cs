/*
 * Tests of EVSATO_V2_0_1 commands against simulated devices: each pushes a module input and waits
 * for the matching GET path on the device, the feedback line, or both. The request paths begin
 * with the device type. A rig built with false does not start comms itself, so a test can change
 * device state before calling StartComms.
 */
using Xunit;

namespace Tests
{
    public class EvsatoTests
    {
        [Fact]
        public void CommsStartLogsInAndShowsTheDeviceStatus()
        {
            EvsatoRig rig = new EvsatoRig("dtect", false);
            // Set before comms start, so the status read after login must report output 2 open and
            // output 1 closed.
            rig.Device.RunCommand("set do2 open");
            rig.StartComms();
            rig.WaitForRequest("GET /login");
            rig.Run.WaitFor("EVSATO_V2_0_1.DIG_OUTPUTS_FB[2]=1");
            rig.Run.WaitFor("EVSATO_V2_0_1.DIG_OUTPUTS_FB[1]=0");
            rig.Run.WaitFor("EVSATO_V2_0_1.WALK_TEST_FB=0");
            rig.Run.WaitFor("EVSATO_V2_0_1.BUSY=1");
        }

        [Fact]
        public void WalkTestTogglesAndIsSentToTheDevice()
        {
            EvsatoRig rig = new EvsatoRig("dtect");
            rig.Run.WaitFor("EVSATO_V2_0_1.WALK_TEST_FB=0");
            rig.Run.Push("EVSATO_V2_0_1.SET_WALK_TEST");
            rig.Run.WaitFor("EVSATO_V2_0_1.WALK_TEST_FB=1");
            rig.WaitForRequest("GET /dtect/sensor/walk_test/state/on");
            // The second push toggles back, giving the off request and feedback 0.
            rig.Run.Push("EVSATO_V2_0_1.SET_WALK_TEST");
            rig.WaitForRequest("GET /dtect/sensor/walk_test/state/off");
            Assert.Equal("0", rig.Run.Last("EVSATO_V2_0_1.WALK_TEST_FB"));
        }

        [Fact]
        public void TamperResetClearsFeedbackAndResetsTheSensor()
        {
            EvsatoRig rig = new EvsatoRig("clarius");
            rig.Run.Push("EVSATO_V2_0_1.RESET_TAMP_SENSOR");
            rig.Run.WaitFor("EVSATO_V2_0_1.TAMP_SENSOR_FB=0");
            rig.WaitForRequest("GET /clarius/tampering/tilt/state/reset");
        }

        [Fact]
        public void DigitalOutputButtonsOpenAndCloseThatOutput()
        {
            EvsatoRig rig = new EvsatoRig("ipa");
            rig.Run.Push("EVSATO_V2_0_1.DIG_OUTPUTS_ON[3]");
            rig.WaitForRequest("GET /ipa/digital_outputs/3/state/open");
            rig.Run.Push("EVSATO_V2_0_1.DIG_OUTPUTS_OFF[2]");
            rig.WaitForRequest("GET /ipa/digital_outputs/2/state/close");
        }

        [Fact]
        public void LedModeButtonsSetFeedbackAndTheDeviceLed()
        {
            EvsatoRig rig = new EvsatoRig("clarius");
            rig.Run.WaitFor("EVSATO_V2_0_1.LED_STANDARD_POWER_FB=50");
            // Two buttons pushed in one call each give their own request.
            rig.Run.Push("EVSATO_V2_0_1.SET_LED_BOOST_ON", "EVSATO_V2_0_1.SET_LED_STROBE_OFF");
            rig.Run.WaitFor("EVSATO_V2_0_1.LED_BOOST_FB=1");
            rig.WaitForRequest("GET /clarius/led/boost/state/on");
            rig.WaitForRequest("GET /clarius/led/strobe/state/off");
        }

        [Fact]
        public void LedPowerInputIsSentWithTheOtherIoSettings()
        {
            EvsatoRig rig = new EvsatoRig("clarius");
            rig.Run.WaitFor("EVSATO_V2_0_1.LED_BOOST_POWER_FB=100");
            rig.Run.Send("EVSATO_V2_0_1.SET_LED_STANDARD_POWER=70");
            rig.Run.WaitFor("EVSATO_V2_0_1.LED_STANDARD_POWER_FB=70");
            // Changing the standard power sends the whole io-settings query, with the other
            // current values alongside the new 70.
            rig.WaitForRequest("GET /set_io_settings?energy_save_power=20&standard_power=70&boost_power=100&boost_timeout=5&strobe_timeout=5");
        }
    }
}
