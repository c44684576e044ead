using System;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;

namespace Example
{
    // The host's part of adding the indicator to a chart: SetDefaults, then Configure, where the licence is checked.
    public static class Program
    {
        public static void Main()
        {
            ABC123siUniRenkoVolumeCluster indicator = new ABC123siUniRenkoVolumeCluster();
            // Name is a plain field that stays null until the indicator sets it, so SetDefaults
            // must run before it is printed.
            indicator.SetState(State.SetDefaults);
            Console.WriteLine("Adding " + indicator.Name + " to the chart");
            try
            {
                indicator.SetState(State.Configure);
            }
            catch (Exception e)
            {
                Console.WriteLine("Indicator '" + indicator.GetType().Name + "' stopped in OnStateChange (State.Configure): " + e.Message);
            }
        }
    }
}
