/*
 * Runs the indicator through the stub host under xUnit and checks what it leaves in DrawObjects,
 * its plot series and its plot brushes. Start applies the settings after SetDefaults, expects
 * Configure to be refused, then takes the indicator on to Realtime with historical bars fed in
 * between. StartLive fixes those bars at 21 flat ones at 100, and Bar adds live bars made of
 * trades of volume 1. Each test reads series by bars ago from the current bar, so index 1 is the
 * bar closed last.
 */
using System;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript.DrawingTools;
using Xunit;

namespace NinjaTrader.NinjaScript.Indicators.OBVIVAN.Tests
{
    // Drives the indicator as NinjaTrader does, behind the licence check, with a tick size of 0.25.
    public class ABC123siUniRenkoVolumeClusterTests
    {
        #region Host
        // SetDefaults, the settings, Configure (refused), DataLoaded, Historical with bars given as high, low, close, Transition, Realtime.
        private static ABC123siUniRenkoVolumeCluster Start(Action<ABC123siUniRenkoVolumeCluster> settings, params double[] bars)
        {
            // With this tick size, tick counts in the expected texts are price distances divided
            // by 0.25.
            ABC123siUniRenkoVolumeCluster indicator = new ABC123siUniRenkoVolumeCluster { TickSize = 0.25 };
            indicator.SetState(State.SetDefaults);
            settings(indicator);
            // The throw ends OnStateChange for Configure, so any Configure work after the licence
            // check is skipped, yet the harness still moves the indicator on through the later
            // states.
            Assert.Throws<UnauthorizedAccessException>(() => indicator.SetState(State.Configure));
            indicator.SetState(State.DataLoaded);
            indicator.SetState(State.Historical);
            // The array is read in triples of high, low and close; a length that is not a multiple
            // of 3 throws IndexOutOfRangeException on the last partial triple.
            for (int i = 0; i < bars.Length; i += 3)
                indicator.AddBar(bars[i], bars[i + 1], bars[i + 2]);
            indicator.SetState(State.Transition);
            indicator.SetState(State.Realtime);
            return indicator;
        }

        // Bars 0 to 20 flat at 100, so that live bars start at 21.
        private static ABC123siUniRenkoVolumeCluster StartLive(Action<ABC123siUniRenkoVolumeCluster> settings)
        {
            // 63 values make 21 bars whose high, low and close are all 100.
            return Start(settings, Enumerable.Repeat(100.0, 63).ToArray());
        }

        // A live bar: trades of volume 1, the first opening it.
        private static void Bar(ABC123siUniRenkoVolumeCluster indicator, params double[] prices)
        {
            // Only the first price opens a bar, so each call adds exactly one live bar, and a call
            // with no prices adds none.
            for (int i = 0; i < prices.Length; i++)
                indicator.Trade(prices[i], 1, i == 0);
        }
        #endregion

        [Fact]
        public void ConfigureEndsInTheLicenceRefusal()
        {
            ABC123siUniRenkoVolumeCluster indicator = new ABC123siUniRenkoVolumeCluster();
            indicator.SetState(State.SetDefaults);
            // The stub builds this message from the product name and email the indicator passes,
            // so these checks pin those two arguments.
            Exception refusal = Assert.Throws<UnauthorizedAccessException>(() => indicator.SetState(State.Configure));
            Assert.Contains("ABC123SingleIndicator", refusal.Message);
            Assert.Contains("register@vendor.example", refusal.Message);
        }

        [Fact]
        public void SupportAndResistanceLines()
        {
            // Bar 2 gives support at 105, bar 4 resistance at 104, bar 5 is too narrow; bar 23 gives support at 101 once the counter is back at 0.
            double[] bars = new double[] { 100, 95, 97, 105, 100, 105, 110, 105, 110, 110, 105, 105, 104, 99, 99, 100, 99, 99 }
                .Concat(Enumerable.Repeat(100.0, 51)).Concat(new double[] { 106, 101, 106 }).ToArray();
            ABC123siUniRenkoVolumeCluster off = Start(i => i.ShowSupportResistanceLines = false, bars);
            // Tags are matched by prefix, since other drawings share the same dictionary.
            Bar(off, 100, 95);
            Assert.DoesNotContain(off.DrawObjects.Keys, k => k.StartsWith("SupportLineResistLine"));

            ABC123siUniRenkoVolumeCluster on = Start(i => { i.SupportResistanceLineStyle = DashStyleHelper.Dash; i.SupportResistanceLineWidth = 4; }, bars);
            // Keys are sorted first because a Dictionary's enumeration order is not part of the
            // check; tags 1 and 3 appear only with the live bars below.
            Assert.Equal(new[] { "SupportLineResistLine0", "SupportLineResistLine2" }, on.DrawObjects.Keys.OrderBy(k => k));
            Assert.Equal(101, on.DrawObjects["SupportLineResistLine0"].StartY);
            Assert.Same(Brushes.GreenYellow, on.DrawObjects["SupportLineResistLine0"].Brush);
            DrawingTool resistance = on.DrawObjects["SupportLineResistLine2"];
            Assert.Equal(104, resistance.StartY);
            Assert.Same(Brushes.IndianRed, resistance.Brush);
            Assert.Equal(DashStyleHelper.Dash, resistance.DashStyle);
            Assert.Equal(4, resistance.Width);

            // Live: bars 23 and 22 close on their high, then bars 25 and 24 on their low.
            Bar(on, 100, 95);
            Assert.Equal(101, on.DrawObjects["SupportLineResistLine1"].StartY);
            Bar(on, 99, 101, 94);
            Bar(on, 93.75);
            Assert.Equal(101, on.DrawObjects["SupportLineResistLine3"].StartY);
            Assert.Same(Brushes.IndianRed, on.DrawObjects["SupportLineResistLine3"].Brush);
        }

        [Fact]
        public void VolumeAtPrice()
        {
            foreach (bool showVolume in new[] { true, false })
            {
                ABC123siUniRenkoVolumeCluster indicator = StartLive(i => i.ShowVolume = showVolume);
                // Bar 21 gets 5 at 100, then 3 and 4 at 101; the Bid, Ask and Last-at-0 updates
                // below reach only OnMarketData, with no bar update.
                indicator.Trade(100, 5, true);
                indicator.Trade(101, 3, false);
                indicator.Trade(101, 4, false);
                indicator.MarketData(MarketDataType.Bid, 102, 50);
                indicator.MarketData(MarketDataType.Ask, 102, 50);
                indicator.MarketData(MarketDataType.Last, 0, 50);
                indicator.Trade(101, 1, false);
                Assert.Equal(showVolume, indicator.DrawObjects.ContainsKey("Volume"));
                if (showVolume)
                {
                    Assert.Equal(101, indicator.DrawObjects["Volume"].StartY);
                    Assert.Same(Brushes.Wheat, indicator.DrawObjects["Volume"].Brush);
                    // 7 is 3 + 4 from the two trades at 101; the 50-lot updates and the last trade
                    // of 1 do not show in the text.
                    Assert.Equal("7", indicator.DrawObjects["Pricer"].Text);
                    Assert.Equal(101, indicator.DrawObjects["Pricer"].StartY);
                }
                else
                    Assert.False(indicator.DrawObjects.ContainsKey("Pricer"));
            }
        }

        [Fact]
        public void ClosedBarVolumeCluster()
        {
            foreach (bool showVolumeBar in new[] { true, false })
            {
                ABC123siUniRenkoVolumeCluster indicator = StartLive(i => i.ShowVolumeBar = showVolumeBar);
                indicator.Trade(100, 5, true);
                indicator.Trade(101, 3, false);
                indicator.Trade(101, 4, false);
                // Opening bar 22 closes bar 21, where the 7 traded at 101 beat the 5 at 100, so
                // VolumeCluster on the new bar and ClusterPrice on the closed one both read 101.
                indicator.Trade(102, 1, true);
                Assert.Equal(101, indicator.VolumeCluster[0]);
                Assert.Equal(101, indicator.ClusterPrice[1]);
                Assert.Same(showVolumeBar ? Brushes.Orange : Brushes.Transparent, indicator.PlotBrushes[2][1]);
                // Bar 20 is a flat historical bar and stays Transparent whichever way
                // ShowVolumeBar is set.
                Assert.Same(Brushes.Transparent, indicator.PlotBrushes[2][2]);
                Assert.Equal(showVolumeBar, indicator.DrawObjects.ContainsKey("Price1"));
                if (showVolumeBar)
                    Assert.Equal("7", indicator.DrawObjects["Price1"].Text);

                // Bar 22 held one trade of 1 at 102, so the next cluster is 102.
                indicator.Trade(103, 1, true);
                Assert.Equal(102, indicator.VolumeCluster[0]);
                Assert.Equal(102, indicator.ClusterPrice[1]);
            }
        }

        [Fact]
        public void ClusterAverage()
        {
            ABC123siUniRenkoVolumeCluster indicator = StartLive(i => i.BarClusterAverage = 2);
            Bar(indicator, 101);
            Bar(indicator, 103);
            // Each live bar is one trade, so its price is its whole volume profile.
            Assert.Equal(103, indicator.ClusterAverage[0]);
            Assert.Same(Brushes.Transparent, indicator.PlotBrushes[1][0]);
            Bar(indicator, 105);
            // (101 + 103) / 2 = 102 from bars 21 and 22, and next (103 + 105) / 2 = 104 from bars
            // 22 and 23.
            Assert.Equal(102, indicator.ClusterAverage[0]);
            Assert.Same(Brushes.Transparent, indicator.PlotBrushes[1][0]);
            Bar(indicator, 107);
            Assert.Equal(104, indicator.ClusterAverage[0]);
            Assert.Same(Brushes.Aquamarine, indicator.PlotBrushes[1][0]);
        }

        [Fact]
        public void PullbackStats()
        {
            foreach (bool show in new[] { true, false })
            {
                ABC123siUniRenkoVolumeCluster indicator = StartLive(i => { i.bhowStats = show; i.ShowPullback = show; });
                // Bar 21 dips to 99 before rising to 102, and bar 23 reaches 101 before falling to
                // 98; each spans 3 points, 12 ticks of 0.25, matching the 12 in both texts.
                Bar(indicator, 100, 99, 101, 101, 102);
                Bar(indicator, 102.5, 101, 101, 100);
                Bar(indicator, 99.5, 100.5, 100.5, 101, 98);
                Bar(indicator, 97.5);
                // Read from bar 24, index 3 is bar 21 and index 1 is bar 23.
                Assert.Equal(99, indicator.PullBack[3]);
                Assert.Equal(101, indicator.PullBack[1]);
                // When shown, the brush is never set and the series reads null; when hidden, it is
                // set to Transparent.
                Assert.Same(show ? null : Brushes.Transparent, indicator.PlotBrushes[3][1]);
                Assert.Equal(show, indicator.DrawObjects.ContainsKey("Price22"));
                if (!show)
                    continue;
                // Price22 and Price24 hold the texts placed at the pullbacks of bars 21 and 23.
                Assert.Equal("8/12", indicator.DrawObjects["Price22"].Text);
                Assert.Equal(99, indicator.DrawObjects["Price22"].StartY);
                Assert.Equal("2/12", indicator.DrawObjects["Price24"].Text);
                Assert.Equal(101, indicator.DrawObjects["Price24"].StartY);
            }
        }

        [Fact]
        public void PullbackAverage()
        {
            foreach (bool showLine in new[] { true, false })
            {
                ABC123siUniRenkoVolumeCluster indicator = StartLive(i => { i.PullBackAverage = 2; i.ShowAveragePullbackLine = showLine; });
                // Retraces of 0 (bar 20), 8, 7, 6 and 0 ticks.
                Bar(indicator, 100, 99, 101);
                Bar(indicator, 101, 100.25, 102);
                // After two live bars the average text is not yet drawn; after four it is.
                Assert.False(indicator.DrawObjects.ContainsKey("tempwe"));
                Bar(indicator, 102, 101.5, 103);
                Bar(indicator, 103.5, 104, 102);
                Assert.Equal("Average: 7", indicator.DrawObjects["tempwe"].Text);
                Assert.Equal(TextPosition.BottomRight, indicator.DrawObjects["tempwe"].TextPosition);
                Assert.Equal(showLine, indicator.DrawObjects.ContainsKey("APB"));
                if (!showLine)
                    continue;
                Assert.Equal(101.25, indicator.DrawObjects["APB"].StartY);
                Assert.Same(Brushes.Purple, indicator.DrawObjects["APB"].Brush);
                Bar(indicator, 101.5);
                Assert.Equal("Average: 6", indicator.DrawObjects["tempwe"].Text);
                Assert.Equal(103.5, indicator.DrawObjects["APB"].StartY);
            }
        }

        [Fact]
        public void LivePullback()
        {
            ABC123siUniRenkoVolumeCluster indicator = StartLive(i => { });
            // Bar 21 rises to 101 and falls back to 99.5: 1.5 points is 6 ticks, and the line sits
            // at 99.5.
            Bar(indicator, 100, 101, 99.5, 100.5);
            Assert.Equal(99.5, indicator.DrawObjects["Pullback"].StartY);
            Assert.Same(Brushes.AliceBlue, indicator.DrawObjects["Pullback"].Brush);
            Assert.Equal(DashStyleHelper.Dash, indicator.DrawObjects["Pullback"].DashStyle);
            Assert.Equal("6", indicator.DrawObjects["PPrice"].Text);
            Bar(indicator, 100, 99, 100.75);
            // Bar 22 drops to 99 and climbs back to 100.75: 1.75 points is 7 ticks, and the line
            // moves to 100.75.
            Assert.Equal(100.75, indicator.DrawObjects["Pullback"].StartY);
            Assert.Equal("7", indicator.DrawObjects["PPrice"].Text);

            ABC123siUniRenkoVolumeCluster noLine = StartLive(i => i.ShowPullbackLiveLine = false);
            ABC123siUniRenkoVolumeCluster noText = StartLive(i => i.ShowPullbackLiveText = false);
            Bar(noLine, 100, 101);
            Bar(noText, 100, 101);
            // Each switch removes only its own drawing, the line or the text.
            Assert.True(noLine.DrawObjects.ContainsKey("PPrice") && !noLine.DrawObjects.ContainsKey("Pullback"));
            Assert.True(noText.DrawObjects.ContainsKey("Pullback") && !noText.DrawObjects.ContainsKey("PPrice"));
        }

        [Fact]
        public void Settings()
        {
            ABC123siUniRenkoVolumeCluster saved = StartLive(i => { i.VolumeBarWidth = 0; i.ResistanceColor = Brushes.Purple; });
            // A width of 0 is read back as 1 on the volume plot.
            Assert.Equal(1, saved.Plots[2].Width);
            ABC123siUniRenkoVolumeCluster restored = new ABC123siUniRenkoVolumeCluster { bResistanceColorSerialize = saved.bResistanceColorSerialize };
            // Only the colour is compared, since the restored brush need not be the same object as
            // Brushes.Purple.
            Assert.Equal(Brushes.Purple.Color, restored.ResistanceColor.Color);
        }
    }
}
