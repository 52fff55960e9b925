/*
 * Tests of alarm setup and callback handling of EVSATO_V2_0_1 against an EvsatoRig device of type
 * dtect, clarius or ipa. ConfigureAlarms pushes CONFIGURE_ALARMS and waits for the global-enable
 * request before the device's alarm list is read. Callbacks reach the module three ways: the
 * simulated device firing an alarm, a plain GET to the rig's listener port, or an HTTP_RX line
 * sent straight to the host.
 */
using System.Linq;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace Tests
{
    public class EvsatoAlarmTests
    {
        private static readonly HttpClient Http = new HttpClient();

        private static string Get(string url)
        {
            // Blocks until the body arrives, which keeps these tests synchronous.
            return Http.GetStringAsync(url).Result;
        }

        private static void ConfigureAlarms(EvsatoRig rig)
        {
            rig.Run.Push("EVSATO_V2_0_1.CONFIGURE_ALARMS");
            // Waits up to 30000 ms for the global_enable request, the request the test takes as
            // the sign that configuration has reached the device.
            rig.WaitForRequest("GET /set_alarms_settings?global_enable=true", 30000);
        }

        [Theory]
        [InlineData("dtect", "Heartbeat PIR Lux Tamper Temperature")]
        [InlineData("clarius", "LowLight Heartbeat Tamper Temperature DigitalInput")]
        [InlineData("ipa", "DigitalIn1 DigitalIn1Freq DigitalIn2 DigitalIn2Freq DigitalIn3 DigitalIn3Freq DigitalIn4 DigitalIn4Freq AnalogIn1 Heartbeat Tamper Temperature")]
        public void ConfigureAlarmsReplacesTheModulesAlarmsAndGivesEachACallback(string type, string names)
        {
            EvsatoRig rig = new EvsatoRig(type);
            // One existing alarm has the Crestron prefix and must be removed; the other is
            // unrelated and must survive with action=no.
            Get("http://" + rig.Address + "/add_alarm?id=-1&nm=CrestronOld&in=tim");
            Get("http://" + rig.Address + "/add_alarm?id=-1&nm=Other&in=tim");
            ConfigureAlarms(rig);

            string[] alarms = rig.Device.RunCommand("alarms").Split('\n');
            Assert.Equal("events enabled: yes", alarms[0]);
            Assert.DoesNotContain(alarms, line => line.Contains("CrestronOld"));
            Assert.Contains(alarms, line => line.Contains(" Other ") && line.EndsWith("action=no"));
            string[] expected = names.Split(' ').Select(name => "Crestron" + name).ToArray();
            string[] made = alarms.Where(line => line.Contains("Crestron")).ToArray();
            // The fifth whitespace-separated field of each Crestron line is the alarm name, and
            // the names must come in the InlineData order.
            Assert.Equal(expected, made.Select(line => line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)[4]));
            Assert.All(made, line => Assert.EndsWith("action=yes", line));
            // Only the dtect and clarius runs also expect an io-settings request.
            if (type != "ipa") rig.WaitForRequest("GET /set_io_settings?");
        }

        [Fact]
        public void DeviceCallbackThroughTheListenerSetsTheFeedbacksOfItsOwnDeviceOnly()
        {
            EvsatoRig rig = new EvsatoRig("dtect");
            ConfigureAlarms(rig);
            // Device state is set before firing, so the callback carries it: temp 31.5, light 40
            // (expected as LOW_LIGHT_LEVEL_FB 1), di1 high (PIR_FB 1) and do1 open
            // (DIG_OUTPUTS_FB[1] 1).
            foreach (string command in new[] { "set temp 31.5", "set light 40", "set di1 high", "set do1 open" }) rig.Device.RunCommand(command);
            Assert.EndsWith("200 OK", rig.Device.RunCommand("fire Temperature"));
            rig.Run.WaitFor("EVSATO_V2_0_1.TEMPERATURE_FB=31.5");
            rig.Run.WaitFor("EVSATO_V2_0_1.DIG_OUTPUTS_FB[1]=1");
            Assert.Equal("1", rig.Run.Last("EVSATO_V2_0_1.TEMPERATURE_UPPER_FB"));
            Assert.Equal("0", rig.Run.Last("EVSATO_V2_0_1.TEMPERATURE_LOWER_FB"));
            Assert.Equal("40", rig.Run.Last("EVSATO_V2_0_1.LIGHT_LEVEL_FB"));
            Assert.Equal("1", rig.Run.Last("EVSATO_V2_0_1.LOW_LIGHT_LEVEL_FB"));
            Assert.Equal("1", rig.Run.Last("EVSATO_V2_0_1.PIR_FB"));

            rig.Device.RunCommand("fire Tamper");
            rig.Run.WaitFor("EVSATO_V2_0_1.TAMP_SENSOR_FB=1");

            // A callback whose uid names another device still reaches GALSAVIO.RX but must not
            // change this device's feedback, so after the pause TEMPERATURE_FB is still 31.5.
            Get("http://127.0.0.1:" + rig.Port + "/?uid=10.0.0.9:80&temp=5");
            rig.Run.WaitFor("GALSAVIO.RX=uid=10.0.0.9:80&temp=5");
            Thread.Sleep(500);
            Assert.Equal("31.5", rig.Run.Last("EVSATO_V2_0_1.TEMPERATURE_FB"));
        }

        [Fact]
        public void CallbackValuesReachInputAnalogAndFrequencyFeedbacks()
        {
            // Limits 8 and 2 make analog1=9 expected as upper 1 and lower 0.
            HostRun run = new HostRun("EVSATO_V2_0_1", "EVSATO_V2_0_1.IPADDRESS=127.0.0.1:8081",
                "EVSATO_V2_0_1.UPPERANALOGLIMIT=8", "EVSATO_V2_0_1.LOWERANALOGLIMIT=2");
            run.WaitFor("EVSATO_V2_0_1.COMMS_INITIALISED=0");
            // One query carries several fields; the test waits for the output3 feedback and then
            // reads the others, which must already be set.
            run.Send("HTTP_RX=uid=127.0.0.1:8081&analog1=9&input3=high&freqAlarmdi2=1&tamper=0&output3=open");
            run.WaitFor("EVSATO_V2_0_1.DIG_OUTPUTS_FB[3]=1");
            Assert.Equal("9", run.Last("EVSATO_V2_0_1.ANALOG_INPUT1_FB"));
            Assert.Equal("1", run.Last("EVSATO_V2_0_1.ANALOG_INPUT1_UPPER_FB"));
            Assert.Equal("0", run.Last("EVSATO_V2_0_1.ANALOG_INPUT1_LOWER_FB"));
            Assert.Equal("1", run.Last("EVSATO_V2_0_1.DIG_INPUTS_FB[3]"));
            Assert.Equal("1", run.Last("EVSATO_V2_0_1.DIG_INPUTS_FREQ_FB[2]"));
            Assert.Equal("0", run.Last("EVSATO_V2_0_1.TAMP_SENSOR_FB"));
        }
    }
}
