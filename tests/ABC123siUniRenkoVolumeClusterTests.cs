using System;
using Xunit;

namespace NinjaTrader.NinjaScript.Indicators.OBVIVAN.Tests
{
    public class ABC123siUniRenkoVolumeClusterTests
    {
        [Fact]
        public void ConfigureEndsInTheLicenceRefusal()
        {
            ABC123siUniRenkoVolumeCluster indicator = new ABC123siUniRenkoVolumeCluster();
            indicator.SetState(State.SetDefaults);
            Exception refusal = Assert.Throws<UnauthorizedAccessException>(() => indicator.SetState(State.Configure));
            Assert.Contains("ABC123SingleIndicator", refusal.Message);
            Assert.Contains("register@vendor.example", refusal.Message);
        }
    }
}
