/*
 * Tests that capture what the modules and host print. Console swaps System.Console.Out for a
 * StringWriter during the action and restores it in finally even when the action throws. Console
 * streams are shared by the whole process, so the collection turns off parallel runs to keep other
 * tests from writing into a capture.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
    [CollectionDefinition("Console", DisableParallelization = true)]
    public class ConsoleCollection
    {
    }

    /// <summary>Tests of what the modules print on the console; they run alone.</summary>
    [Collection("Console")]
    public class ConsoleTests
    {
        private static string Console(Action action)
        {
            TextWriter original = System.Console.Out;
            StringWriter captured = new StringWriter();
            // Synchronized because module threads may write while the test thread also writes.
            System.Console.SetOut(TextWriter.Synchronized(captured));
            try
            {
                action();
            }
            finally
            {
                System.Console.SetOut(original);
            }
            return captured.ToString();
        }

        [Fact]
        public void ConfigureAlarmsBeforeCommsStartSaysSoAndSendsNothing()
        {
            EvsatoRig rig = new EvsatoRig("dtect", false);
            string printed = Console(() =>
            {
                rig.Run.Push("EVSATO_V2_0_1.CONFIGURE_ALARMS");
                // The sleep gives the module time to print; the empty Requests shows no request
                // reached the device.
                Thread.Sleep(1000);
            });
            Assert.Contains("Port number is 0, please initialise comms first", printed);
            Assert.Equal("", rig.Requests);
        }

        [Fact]
        public void HostRefusesElementsOutsideTheArrayAndNumbersOutOfRangeAndGoesOn()
        {
            TextReader input = System.Console.In;
            TextWriter error = System.Console.Error;
            StringWriter errors = new StringWriter();
            // Scripted stdin: camera indexes 0 and 17 fall outside 1 to 16, DIV_4 is given an
            // index, ENABLE_32 is negative and the sleep value is huge, giving five error lines,
            // the first three starting "No input or parameter"; the last, valid line must still be
            // handled.
            System.Console.SetIn(new StringReader("CAM_SELECT[0]=1\nCAM_SELECT[17]=1\nDIV_4[1]=1\nENABLE_32=-1\nsleep 99999999999\nCAM_SELECT[3]=1\n"));
            System.Console.SetError(errors);
            string printed;
            try
            {
                // Main must return 0 even after refusing lines.
                printed = Console(() => Assert.Equal(0, Host.Program.Main(new[] { "CAM_FEEDBACK" })));
            }
            finally
            {
                System.Console.SetIn(input);
                System.Console.SetError(error);
            }
            string[] messages = errors.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(5, messages.Length);
            Assert.All(messages.Take(3), m => Assert.StartsWith("No input or parameter", m));
            Assert.DoesNotContain("CAMERAS[1]=1", printed);
            Assert.Contains("CAM_FEEDBACK.CAMERAS[3]=1", printed);
        }

        [Fact]
        public void DebugTextSwitchesDebugPrintingOn()
        {
            HostRun run = new HostRun("GALSAVIO", "EVSATO_V2_0_1");
            // Each module is sent different debug text ("Debug on", "debug") and both must print
            // their enable message.
            string printed = Console(() => run.Send("GALSAVIO.DEBUG=Debug on", "EVSATO_V2_0_1.DEBUG=debug"));
            Assert.Contains("[DalreTia] Debugging has been enabled", printed);
            Assert.Contains("[IxtaRel] Debugging has been enabled", printed);
        }
    }
}
