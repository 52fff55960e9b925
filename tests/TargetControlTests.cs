using Xunit;

namespace Tests
{
    public class TargetControlTests
    {
        [Fact]
        public void PingSendsAliveHalfASecondLater()
        {
            HostRun run = new HostRun("SIMPL_TARGET_CONTROL_V_2_0");
            run.Push("PING");
            Assert.Equal(new[] { "SIMPL_TARGET_CONTROL_V_2_0.TX=CS1,0;\\r\\n", "SIMPL_TARGET_CONTROL_V_2_0.TX=CSalive;\\r\\n" }, run.Lines);
        }
    }
}
