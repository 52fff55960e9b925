using System;
using System.IO;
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
                Thread.Sleep(1000);
            });
            Assert.Contains("Port number is 0, please initialise comms first", printed);
            Assert.Equal("", rig.Requests);
        }

        [Fact]
        public void DebugTextSwitchesDebugPrintingOn()
        {
            HostRun run = new HostRun("GALSAVIO", "EVSATO_V2_0_1");
            string printed = Console(() => run.Send("GALSAVIO.DEBUG=Debug on", "EVSATO_V2_0_1.DEBUG=debug"));
            Assert.Contains("[DalreTia] Debugging has been enabled", printed);
            Assert.Contains("[IxtaRel] Debugging has been enabled", printed);
        }
    }
}
