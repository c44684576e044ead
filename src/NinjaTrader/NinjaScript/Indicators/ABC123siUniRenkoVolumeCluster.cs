/*
 * Builds a traded-volume profile per price for each bar of a NinjaTrader chart. From it the
 * indicator plots the price with the most volume, a moving average of those prices, pullback
 * depths and support/resistance lines. OnMarketData adds each last-trade volume into volumeList.
 * OnBarUpdate reads that list during a bar to draw the live peak, and on a new bar's first tick it
 * records the finished bar's result and clears the list. Historical bars only get
 * support/resistance lines and return early. The cluster and pullback logic runs once bDataLoaded
 * is set at State.Transition, and its state carries across ticks, so calls must arrive in bar
 * order.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.Custom;

#endregion

//This namespace holds Indicators in this folder and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators.OBVIVAN
{
    /// <summary>
    /// ABC123si Volume Cluster Strategy Indicator
    /// </summary>
    public class ABC123siUniRenkoVolumeCluster : Indicator
    {
        #region public classes
        /// <summary>
        /// One price level of the bar in progress: a traded price and the volume summed at it.
        /// OnMarketData adds to AskVolume in place on the instance held in volumeList.
        /// </summary>
        public class ABC123SRPivotPoint
        {
            public double AskPrice;
            public long AskVolume;

            public ABC123SRPivotPoint(double dAskPrice, 
                                      long lAskVolume)
            {
                AskPrice = dAskPrice;
                AskVolume = lAskVolume;
                
            }
        }
        #endregion
        #region public variables
        /// <summary>
        /// Bold 10-point font for the volume and stats labels; the 18-point font below is used only
        /// for the live pullback tick count.
        /// </summary>
        Gui.Tools.SimpleFont myFont = new Gui.Tools.SimpleFont("Arial", 10) { Size = 10, Bold = true };
        Gui.Tools.SimpleFont myFont1 = new Gui.Tools.SimpleFont("Arial", 18) { Size = 18, Bold = true };
        /// <summary>
        /// Profile of the bar in progress, with at most one entry per price. It is read and then
        /// cleared on each new bar's first tick.
        /// </summary>
        private List<ABC123SRPivotPoint> volumeList = new List<ABC123SRPivotPoint>();
        /// <summary>
        /// Suffix for the per-bar "Price" label tags, incremented once per completed bar so each
        /// bar's label gets its own tag.
        /// </summary>
        private int nVolumeCount = 0;
        /// <summary>
        /// Set at State.Transition; until then OnBarUpdate skips the cluster and live-volume logic.
        /// </summary>
        public bool bDataLoaded = false;
        /// <summary>
        /// Direction of the last completed bar: true when it closed on its high, false otherwise.
        /// </summary>
        private bool bCandleGreen = true;
        /// <summary>
        /// Extreme close of the current bar against its direction: the lowest close for a green
        /// bar, the highest for a red one. A value of 0 means it is not yet seeded.
        /// </summary>
        private double dPullbackPrice = 0;
        /// <summary>
        /// Makes the first bar with a full averaging window draw ClusterAverage transparent, and is
        /// cleared after that bar.
        /// </summary>
        private bool bFirstPlotCluster = true;
        int nMaxVolumeClusterLength = 1000;
        /// <summary>
        /// Write index into nPullbackArray, kept below the array length by wrapping to 0 when it
        /// reaches nPullBackAverage.
        /// </summary>
        private int nPullbackCount = 0;
        /// <summary>
        /// Ring buffer of recent pullback tick counts; it is replaced in State.Configure by one of
        /// length nPullBackAverage.
        /// </summary>
        int[] nPullbackArray = new int[10];
        /// <summary>
        /// Becomes true once the ring buffer has been filled for the first time; only then are
        /// averages computed and drawn.
        /// </summary>
        private bool bPullBackCountReached = false;
        /// <summary>
        /// Tag suffix for support/resistance lines, cycling through 0 to 20.
        /// </summary>
        private int nSupportResistanceCount = 0;
        private int nClusterCount = 0;
        #endregion
        #region Private Variables
        DashStyleHelper eSupportResistanceLineStyle = DashStyleHelper.Solid;
        bool bShowVolume = true;
        bool bShowVolumeBar = true;
        private Brush bVolumeBarColor = Brushes.Orange;
        int nVolumeBarWidth = 3;
        private Brush bVolumeLineColor = Brushes.Wheat;
        int nVolumeLineSize = 3;
        bool bShowStats = true;

        int nBarClusterAverage = 14;
        private Brush bVolumeClusterColor = Brushes.Aquamarine;
        int nVolumeClusterLineWidth = 3;

        bool bShowPullback = true;
        bool bShowAveragePullbackLine = true;
        int nPullBackAverage = 5;
        private Brush bPullbackColor = Brushes.Purple;
        int nPullbackLineWidth = 5;

        bool bShowPullbackLiveLine = true;
        bool bShowPullbackLiveText = true;
        private Brush bRetraceColor = Brushes.AliceBlue;
        int nRetraceLiveLineWidth = 3;


        bool bShowSupportResistanceLines = true;
        int nSupportResistanceLineWidth = 2;
        private Brush bSupportColor = Brushes.GreenYellow;
        private Brush bResistanceColor = Brushes.IndianRed;
        /// <summary>
        /// Minimum bar height in ticks a bar needs before a support/resistance line is drawn from
        /// it.
        /// </summary>
        int nSupportResistancePullbackTicks = 20;
        #endregion

        /// <summary>
        /// Sets defaults and plots, sizes the pullback buffer from user settings in Configure, and
        /// flags the switch to realtime at Transition.
        /// </summary>
        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Description = @"Enter the description for your new custom Indicator here.";
                Name = "ABC123siUniRenkoVolumeCluster";
                Calculate = Calculate.OnEachTick;
                IsOverlay = true;
                DisplayInDataBox = true;
                DrawOnPricePanel = true;
                DrawHorizontalGridLines = true;
                DrawVerticalGridLines = true;
                PaintPriceMarkers = true;
                ScaleJustification = Gui.Chart.ScaleJustification.Right;
                IsSuspendedWhileInactive = true;
                // Plot order fixes the Values indexes read by the series properties: 0
                // VolumeCluster, 1 ClusterAverage, 2 ClusterPrice, 3 PullBack. VolumeCluster has a
                // transparent stroke, so it holds data without drawing.
                AddPlot(new Stroke(Brushes.Transparent, DashStyleHelper.Solid, 3), PlotStyle.Hash, "VolumeCluster");

                AddPlot(new Stroke(bVolumeClusterColor, DashStyleHelper.Solid, nVolumeClusterLineWidth), PlotStyle.Line, "ClusterAverage");
                AddPlot(new Stroke(bVolumeBarColor, DashStyleHelper.Solid, nVolumeBarWidth), PlotStyle.Hash, "ClusterPrice");
                AddPlot(new Stroke(bPullbackColor, nPullbackLineWidth), PlotStyle.Hash, "PullBack");
            }
            else if (State == State.Configure)
            {
                Name = "";
                // The buffer is sized from the configured period before any bar runs, so the index
                // wrap in OnBarUpdate stays inside the array.
                nPullbackArray = new int[nPullBackAverage];
                // Applies the configured width to the ClusterPrice plot.
                Plots[2].Width = nVolumeBarWidth;

                String LicenseName = "ABC123SingleIndicator";
                String VendorName = "ExampleVendor";
                String VendorEmail = "register@vendor.example";
                String VendorWebsite = "https://vendor.example";
                // Registers the indicator with the platform's vendor license check under the given
                // license name.
                VendorLicense(VendorName, LicenseName, VendorWebsite, VendorEmail);
            }
            else if (State == State.Transition)
            {
               // Marks the end of historical processing; from here on, OnBarUpdate runs the
               // cluster logic.
               bDataLoaded = true;
            }
            
        }
        /// <summary>
        /// Historical bars only draw support/resistance lines. Realtime bars finish the previous
        /// bar's volume peak and pullback on the first tick, and update the live peak and live
        /// pullback on later ticks.
        /// </summary>
        protected override void OnBarUpdate()
        {
            if (State == State.Historical)
            {
                // CurrentBar > 1 makes the [1] lookups valid.
                if ((CurrentBar > 1) && (bShowSupportResistanceLines))
                {
                    // Two bars in a row closing on their highs: if the current bar is at least
                    // nSupportResistancePullbackTicks tall, a support line goes at its low.
                    // Example: TickSize 0.25, High 105.00, Low 100.00 gives 20 ticks, which meets
                    // the default of 20.
                    if ((High[0] == Close[0]) && (High[1] == Close[1]))
                    {
                        if ((((High[0] - Low[0])) / TickSize >= nSupportResistancePullbackTicks))
                        {
                            Draw.HorizontalLine(this, "SupportLineResistLine" + nSupportResistanceCount, Low[0], bSupportColor, eSupportResistanceLineStyle, nSupportResistanceLineWidth);
                        }
                    }

                    // Mirror case: two bars closing on their lows put a resistance line at the
                    // high of a tall enough bar.
                    if ((Low[0] == Close[0]) && (Low[1] == Close[1]))
                    {
                        if ((((High[0] - Low[0])) / TickSize >= nSupportResistancePullbackTicks))
                        {
                            Draw.HorizontalLine(this, "SupportLineResistLine" + nSupportResistanceCount, High[0], bResistanceColor, eSupportResistanceLineStyle, nSupportResistanceLineWidth);
                        }
                    }

                    // The counter advances whether or not a line was drawn. It wraps after 20, so
                    // only tags 0 to 20 are used and a new line replaces the object with the same
                    // tag.
                    nSupportResistanceCount++;
                    if (nSupportResistanceCount > 20)
                    {
                        nSupportResistanceCount = 0;
                    }
                }
                return;

            }
            else
            {
                // Only when the bar being processed is second to last in the series does this seed
                // bCandleGreen from the bar before it.
                if (CurrentBar == Bars.Count - 2)
                {
                    if ((High[1]  == Close[1]))
                    {
                        bCandleGreen = true;
                    }
                    else
                    {
                        bCandleGreen = false;
                    }
                }
            }
            


            if (bDataLoaded)
            {
                // A new bar has opened, so volumeList holds the whole profile of the bar that just
                // closed. Its result is written out before the list is cleared.
                if (IsFirstTickOfBar)
                {
                    // Same support/resistance test as the historical branch, shifted one bar back
                    // so it examines the two completed bars.
                    if ((CurrentBar > 1) && (bShowSupportResistanceLines))
                    {
                        if ((High[1] == Close[1]) && (High[2] == Close[2]))
                        {
                            if ((((High[1] - Low[1])) / TickSize >= nSupportResistancePullbackTicks))
                            {
                                Draw.HorizontalLine(this, "SupportLineResistLine" + nSupportResistanceCount, Low[1], bSupportColor, eSupportResistanceLineStyle, nSupportResistanceLineWidth);
                            }
                        }

                        if ((Low[1] == Close[1]) && (Low[2] == Close[2]))
                        {
                            if ((((High[1] - Low[1])) / TickSize >= nSupportResistancePullbackTicks))
                            {
                                Draw.HorizontalLine(this, "SupportLineResistLine" + nSupportResistanceCount, High[1], bResistanceColor, eSupportResistanceLineStyle, nSupportResistanceLineWidth);
                            }
                        }

                        nSupportResistanceCount++;
                        if (nSupportResistanceCount > 20)
                        {
                            nSupportResistanceCount = 0;
                        }
                    }
                    //Find highest value on prior bar
                    double dTempPrice = 0;
                    long lTempVolume = 0;
                    // Picks the price with the largest volume. The strict < keeps the first entry
                    // on ties, and an empty list leaves both price and volume at 0.
                    for (int i = 0; i < volumeList.Count; i++)
                    {
                        if (lTempVolume < volumeList[i].AskVolume)
                        {
                            lTempVolume = volumeList[i].AskVolume;
                            dTempPrice = volumeList[i].AskPrice;
                        }
                    }
                    // Written to the new bar's slot; ClusterPrice below puts the same price on the
                    // completed bar.
                    VolumeCluster[0] = dTempPrice;

                    //Volume Cluster Average data
                    double dAverage = 0;
                    bool bNotEnoughBars = false;
                    // Sums the last nBarClusterAverage peak prices, and any zero among them marks
                    // the window incomplete. Example: a period of 3 with peaks 100, 101 and 102
                    // averages to 101.
                    for (int iTempLoop = 0; iTempLoop < nBarClusterAverage; iTempLoop++)
                    {
                        if (VolumeCluster[iTempLoop] == 0)
                        {
                            bNotEnoughBars = true;
                        }
                        dAverage += VolumeCluster[iTempLoop];
                    }
                    // nBarClusterAverage is at least 1 through its property setter, so this
                    // division has a non-zero divisor.
                    dAverage = dAverage / nBarClusterAverage;
                    if (!bNotEnoughBars)
                    {
                        ClusterAverage[0] = dAverage;
                        if (bFirstPlotCluster)
                        {
                            PlotBrushes[1][0] = Brushes.Transparent;
                            bFirstPlotCluster = false;
                        }
                        else
                        {
                            PlotBrushes[1][0] = bVolumeClusterColor;
                        }
                    }
                    else
                    {
                        // Incomplete window: the point is parked at the close and hidden.
                        ClusterAverage[0] = Close[0];
                        PlotBrushes[1][0] = Brushes.Transparent;
                    }

                    #region ShowVolumeBar Drawing
                    // Labels the completed bar with its peak volume at the peak price, offset 10
                    // pixels.
                    if (bShowVolumeBar)
                        Draw.Text(this, "Price" + nVolumeCount, false, lTempVolume + "", 1, dTempPrice, 10, bVolumeBarColor, myFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0, DashStyleHelper.Solid, 1);
                    #endregion
                    
                    // Draws the peak as a hash on the completed bar. It is hidden when the bar
                    // display is off or the profile was empty, which leaves the price at 0.
                    ClusterPrice[1] = dTempPrice;
                    PlotBrushes[2][1] = bVolumeBarColor;
                    if (!bShowVolumeBar)
                        PlotBrushes[2][1] = Brushes.Transparent;
                    if (dTempPrice == 0)
                        PlotBrushes[2][1] = Brushes.Transparent;
                    nVolumeCount++;
                    
                    // Clearing here limits volumeList to one bar; OnMarketData refills it for the
                    // new bar.
                    volumeList.Clear();
                }
                else
                {
                    #region ShowVolume Drawing
                    // Recomputes the running peak of the bar in progress on each tick. The fixed
                    // tags "Volume" and "Pricer" keep a single live line and label that move with
                    // it.
                    double dTempPrice = 0;
                    long lTempVolume = 0;
                    for (int i = 0; i < volumeList.Count; i++)
                    {
                        if (lTempVolume < volumeList[i].AskVolume)
                        {
                            lTempVolume = volumeList[i].AskVolume;
                            dTempPrice = volumeList[i].AskPrice;
                        }
                    }
                    if (dTempPrice != 0)
                    {
                        if (bShowVolume)
                        {
                            Draw.Line(this, "Volume", false, 0, dTempPrice, 1, dTempPrice, bVolumeLineColor, DashStyleHelper.Solid, nVolumeLineSize);
                        }

                        if (bShowVolume)
                            Draw.Text(this, "Pricer", false, lTempVolume + "", 0, dTempPrice, 10, bVolumeLineColor, myFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0, DashStyleHelper.Solid, 1);
                    }
                    #endregion              
                }
            }
            // Pullback logic starts at bar 21; earlier bars return here.
            if (CurrentBar < 21)
                return;
            if (IsFirstTickOfBar)
            {
                
                // On first use there is no tracked extreme yet, so the previous close stands in.
                if (dPullbackPrice == 0)
                    dPullbackPrice = Close[1];

                // Stores the extreme reached during the bar that just closed on that bar.
                PullBack[1] = dPullbackPrice;

                if (!bShowPullback)
                    PlotBrushes[3][1] = Brushes.Transparent;

                // A bar closing on its high counts as green; any other close counts as red.
                if (High[1] == Close[1])
                {
                    bCandleGreen = true;
                }
                else
                {
                    bCandleGreen = false;
                }

                // Restarts tracking for the new bar from its first price.
                dPullbackPrice = Close[0];

                String sPullbackData = "";
                int nPullbackTicks = 0;
                // Green: the text is cluster-to-pullback ticks, then high-to-pullback ticks.
                // Example: TickSize 0.25, PullBack 100.00, ClusterPrice 100.50, High 101.00 gives
                // "2/4". The (int) casts truncate, and nPullbackTicks keeps the second number for
                // the average.
                if (bCandleGreen)
                {
                        nPullbackTicks = (int)((ClusterPrice[1] - PullBack[1]) / TickSize);
                        sPullbackData = nPullbackTicks + "/";
                        nPullbackTicks = (int)((High[1] - PullBack[1]) / TickSize);
                        sPullbackData += nPullbackTicks;

                        if (bShowStats)
                            Draw.Text(this, "Price" + CurrentBar, false, sPullbackData, 1, Low[1], -10, bVolumeLineColor, myFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0, DashStyleHelper.Solid, 1);
                }
                else
                {
                        // Red mirror: distances are measured down from the pullback to the cluster
                        // price and to the low, and the label sits above the high.
                        nPullbackTicks = (int)((PullBack[1] - ClusterPrice[1]) / TickSize);
                        sPullbackData = nPullbackTicks + "/";
                        nPullbackTicks = (int)((PullBack[1] - Low[1]) / TickSize);
                        sPullbackData += nPullbackTicks;

                        if (bShowStats)
                            Draw.Text(this, "Price" + CurrentBar, false, sPullbackData, 1, High[1], 10, bVolumeLineColor, myFont, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0, DashStyleHelper.Solid, 1);                
                }
                // Until the ring buffer has been filled once, values are only stored; no average
                // or line is produced and nSumPullBack stays 0.
                int nSumPullBack = 0;
                if (!bPullBackCountReached)
                {
                    nPullbackArray[nPullbackCount] = nPullbackTicks;
                    nPullbackCount++;
                    if (nPullbackCount == nPullBackAverage)
                    {
                        bPullBackCountReached = true;
                    }    
                }
                else
                {
                    // Once the buffer is full, the average is taken before the current value
                    // overwrites the oldest slot, so it covers the previous nPullBackAverage bars.
                    // Example: a period of 5 with buffer 4, 6, 3, 5, 5 gives 23 / 5 = 4 by integer
                    // division.
                    for (int i = 0; i < nPullBackAverage; i++)
                    {
                        nSumPullBack += nPullbackArray[i];
                    }
                    nClusterCount++;
                    if (nClusterCount == nMaxVolumeClusterLength)
                    {
                        nClusterCount = nMaxVolumeClusterLength;
                    }
                    nSumPullBack = Convert.ToInt16(nSumPullBack / nPullBackAverage);
                    // Fixed bottom-right label, replaced on every bar under the same tag.
                    Draw.TextFixed(this, "tempwe", "Average: " + nSumPullBack, TextPosition.BottomRight);

                    // Wraps the write index to 0 when it reaches the buffer length.
                    if (nPullbackCount == nPullBackAverage)
                    {
                        nPullbackCount = 0;
                    }
                    nPullbackArray[nPullbackCount] = nPullbackTicks;
                    nPullbackCount++;
                }
                // Projects the average pullback from the last close, below it after a green bar
                // and above it after a red one, spanning the last five bars. Example: Close
                // 101.00, an average of 4 and TickSize 0.25 put the line at 100.00 after a green
                // bar.
                if (bCandleGreen && bPullBackCountReached)
                {
                    if (bShowAveragePullbackLine)
        	            Draw.Line(this, "APB", false, 0, Close[1] - (nSumPullBack * TickSize), 5, Close[1] - (nSumPullBack * TickSize), bPullbackColor, DashStyleHelper.Solid, nPullbackLineWidth);
                }
                else if  (!bCandleGreen && bPullBackCountReached)
                {
                    if (bShowAveragePullbackLine)
                        Draw.Line(this, "APB", false, 0, Close[1] + (nSumPullBack * TickSize), 5, Close[1] + (nSumPullBack * TickSize), bPullbackColor, DashStyleHelper.Solid, nPullbackLineWidth);

                }                                
            }
            else
            {
                // Intrabar on a green bar: tracks the lowest close and measures from the bar's
                // high down to it. On a red bar: tracks the highest close and measures from it
                // down to the low.
                int nPullbackTicks = 0;
                if (bCandleGreen)
                {
                	if (Close[0] < dPullbackPrice)
                	{
                	    dPullbackPrice = Close[0];
                	}
                    nPullbackTicks = (int)((High[0] - dPullbackPrice) / TickSize);
                }
                else
                {
                    if (Close[0] > dPullbackPrice)
                	{
                	    dPullbackPrice = Close[0];
                	}
                    nPullbackTicks = (int)((dPullbackPrice - Low[0]) / TickSize);                	
                }
                // Seeds the tracked extreme from the current close if it is still 0.
                if (dPullbackPrice == 0)
                    dPullbackPrice = Close[0];

                // Fixed tags keep one live pullback line and one label, moved on every tick.
                if (bShowPullbackLiveLine)
                    Draw.HorizontalLine(this, "Pullback", dPullbackPrice, bRetraceColor, DashStyleHelper.Dash, nRetraceLiveLineWidth);
                if (bShowPullbackLiveText)
                    Draw.Text(this, "PPrice", false, nPullbackTicks+"", 1, dPullbackPrice, 10, bRetraceColor, myFont1, TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
            }

        }

        /// <summary>
        /// Adds each last-trade tick's volume to the current bar's profile, merging trades at an
        /// equal price. Ask and bid quote updates and zero prices are dropped.
        /// </summary>
        protected override void OnMarketData(MarketDataEventArgs e)
        {
            // With no bars there is no profile to add to.
            if (Bars.Count <= 0)
                return;

            double dPrice = 0;
            long lVolume = 0;

            /* Get the values from market data
	         * Price - Gets the price 
	         * Volume - Gets the volume
	         */
            dPrice = e.Price;
            lVolume = e.Volume;


            //Best ask and bid data are ignored
            if (e.MarketDataType == MarketDataType.Ask)
            {
                return;
            }

            if (e.MarketDataType == MarketDataType.Bid)
            {
               return;
            }

            /* Use last traded prices for volume distribution methods
             */
            if (e.MarketDataType == MarketDataType.Last)
            {               
                    if (dPrice == 0)
                        return;
                
                    // The first trade of the bar starts the list.
                    if (volumeList.Count == 0 && dPrice != 0)
                    {
                        ABC123SRPivotPoint r = new ABC123SRPivotPoint(dPrice, lVolume);
                        volumeList.Add(r);
                    }
                    else
                    {
                        if (dPrice == 0)
                            return;
                        bool bExists = false;
                        // A price is added only when it is absent, so at most one entry matches
                        // and receives the volume.
                        for (int i = 0; i < volumeList.Count; i++)
                        {
                             if (dPrice == volumeList[i].AskPrice)
                             {
                                bExists = true;
                                volumeList[i].AskVolume = volumeList[i].AskVolume + lVolume;
                             }
                        }

                        if (!bExists)
                        {
                            ABC123SRPivotPoint r = new ABC123SRPivotPoint(dPrice, lVolume);
                            volumeList.Add(r);
                        }
                    }
            }
        }

        #region Properties
        /// <summary>
        /// Values index 0 per the AddPlot order; hidden from the property grid and excluded from
        /// XML.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> VolumeCluster
        {
            get { return Values[0]; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public Series<double> ClusterAverage
        {
            // Values index 1: the moving average of peak prices.
            get { return Values[1]; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public Series<double> ClusterPrice
        {
            // Values index 2: each completed bar's peak price.
            get { return Values[2]; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public Series<double> PullBack
        {
            // Values index 3: each completed bar's pullback extreme.
            get { return Values[3]; }
        }

        #region Vol Settings
        /// <summary>
        /// Toggles the intrabar live peak line and label.
        /// </summary>
        [Display(Name = "Show Live Volume", Description = "Show Volume", Order = 1, GroupName = "Volume")]
        public bool ShowVolume
        {
            get { return bShowVolume; }
            set { bShowVolume = value; }
        }

        /// <summary>
        /// Toggles the per-bar volume label and the ClusterPrice hash.
        /// </summary>
        [Display(Name = "Show Volume Bar Result", Description = "Show Volume Bar", Order = 5, GroupName = "Volume")]
        public bool ShowVolumeBar
        {
            get { return bShowVolumeBar; }
            set { bShowVolumeBar = value; }
        }

        [Display(Name = "Volume Bar Color", Description = "", Order = 6, GroupName = "Volume")]
        [XmlIgnore()]
        public Brush VolumeBarColor
        {
            get { return bVolumeBarColor; }
            set { bVolumeBarColor = value; }
        }
        /// <summary>
        /// The Brush property is XmlIgnore'd, so this hidden string form is what gets saved and
        /// restored; the other *Serialize properties follow the same pattern.
        /// </summary>
        [Browsable(false)]
        public string bVolumeBarColorSerialize
        {
            get { return Serialize.BrushToString(bVolumeBarColor); }
            set { bVolumeBarColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Clamped to at least 1; applied to the ClusterPrice plot in State.Configure.
        /// </summary>
        [Display(Name = "Volume Bar Width", Description = "", Order = 7, GroupName = "Volume")]
        public int VolumeBarWidth
        {
            get { return nVolumeBarWidth; }
            set { nVolumeBarWidth = (Math.Max(1, value)); }
        }

        [Display(Name = "Volume line Color", Description = "", Order = 2, GroupName = "Volume")]
        [XmlIgnore()]
        public Brush VolumeLineColor
        {
            get { return bVolumeLineColor; }
            set { bVolumeLineColor = value; }
        }

        [Browsable(false)]
        public string bVolumeLineColorSerialize
        {
            get { return Serialize.BrushToString(bVolumeLineColor); }
            set { bVolumeLineColor = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Volume line size", Description = "", Order = 3, GroupName = "Volume")]
        public int VolumeLineSize
        {
            get
            {
                return nVolumeLineSize;
            }
            set
            {
                nVolumeLineSize = Math.Max(1, value);
            }
        }

        /// <summary>
        /// Toggles the per-bar pullback stats text.
        /// </summary>
        [Display(Name = "Show Volume/Pullback Stats", Description = "", Order = 4, GroupName = "Volume")]
        public bool bhowStats
        {
            get { return bShowStats; }
            set { bShowStats = value; }
        }
        #endregion

        #region Volume Cluster Settings

        /// <summary>
        /// Averaging window for ClusterAverage, clamped to at least 1.
        /// </summary>
        [Display(Name = "Bars Period", Description = "", Order = 1, GroupName = "Volume Cluster")]
        public int BarClusterAverage
        {
            get { return nBarClusterAverage; }
            set { nBarClusterAverage = (Math.Max(1, value)); }
        }

        [Display(Name = "Cluster Color", Description = "", Order = 2, GroupName = "Volume Cluster")]
        [XmlIgnore()]
        public Brush VolumeClusterColor
        {
            get { return bVolumeClusterColor; }
            set { bVolumeClusterColor = value; }
        }

        [Browsable(false)]
        public string bbVolumeClusterColorSerialize
        {
            get { return Serialize.BrushToString(bVolumeClusterColor); }
            set { bVolumeClusterColor = Serialize.StringToBrush(value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Volume Cluster", Order = 3)]
        public int VolumeClusterLineWidth
        {
            get
            {
                return nVolumeClusterLineWidth;
            }
            set
            {
                nVolumeClusterLineWidth = Math.Max(1, value);
            }
        }
        #endregion

        #region Pullback Settings
        [Display(Name = "Show Pullback Bar", Description = "Show Pullback", Order = 1, GroupName = "Pullback")]
        public bool ShowPullback
        {
            get { return bShowPullback; }
            set { bShowPullback = value; }
        }

        [Display(Name = "Show Pullback Average Line", Description = "Show Average Pullback  Line", Order = 2, GroupName = "Pullback")]
        public bool ShowAveragePullbackLine
        {
            get { return bShowAveragePullbackLine; }
            set { bShowAveragePullbackLine = value; }
        }

        /// <summary>
        /// Pullback averaging period and ring buffer length, at least 1, so the buffer is never
        /// empty and the average never divides by zero.
        /// </summary>
        [Display(Name = "Pullback Period Average", Description = "Period Average", Order = 3, GroupName = "Pullback")]
        public int PullBackAverage
        {
            get { return nPullBackAverage; }
            set { nPullBackAverage = (Math.Max(1, value)); }
        }

        [Display(Name = "Pullback Color", Description = "", Order = 4, GroupName = "Pullback")]
        [XmlIgnore()]
        public Brush PullbackColor
        {
            get { return bPullbackColor; }
            set { bPullbackColor = value; }
        }

        [Browsable(false)]
        public string bPullbackColorSerialize
        {
            get { return Serialize.BrushToString(bPullbackColor); }
            set { bPullbackColor = Serialize.StringToBrush(value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Line Width", GroupName = "Pullback", Order = 5)]
        public int PullbackLineWidth
        {
            get
            {
                return nPullbackLineWidth;
            }
            set
            {
                nPullbackLineWidth = Math.Max(1, value);
            }
        }

        /// <summary>
        /// Toggles the dashed live pullback line.
        /// </summary>
        [Display(Name = "Show Pullback Live Line", Description = "Show Pullback live line", Order = 6, GroupName = "Pullback")]
        public bool ShowPullbackLiveLine
        {
            get { return bShowPullbackLiveLine; }
            set { bShowPullbackLiveLine = value; }
        }

        [Display(Name = "Show Pullback Live Text", Description = "Show Pullback live Text", Order = 7, GroupName = "Pullback")]
        public bool ShowPullbackLiveText
        {
            get { return bShowPullbackLiveText; }
            set { bShowPullbackLiveText = value; }
        }

        [Display(Name = "Pullback Line/Text Color", Description = "", Order = 8, GroupName = "Pullback")]
        [XmlIgnore()]
        public Brush RetraceColor
        {
            get { return bRetraceColor; }
            set { bRetraceColor = value; }
        }

        [Browsable(false)]
        public string bRetraceColorSerialize
        {
            get { return Serialize.BrushToString(bRetraceColor); }
            set { bRetraceColor = Serialize.StringToBrush(value); }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Retrace Live Line Width", GroupName = "Pullback", Order = 9)]
        public int RetraceLiveLineWidth
        {
            get
            {
                return nRetraceLiveLineWidth;
            }
            set
            {
                nRetraceLiveLineWidth = Math.Max(1, value);
            }
        }
        #endregion

        #region Support Resistance
        /// <summary>
        /// Turns support/resistance line drawing on for both historical and realtime bars.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Show Resistance Lines", GroupName = "Support/Resistance", Order = 1)]
        public bool ShowSupportResistanceLines
        {
            get { return bShowSupportResistanceLines; }
            set { bShowSupportResistanceLines = value; }
        }

        [Display(ResourceType = typeof(Custom.Resource), Name = "Support Resistance Line Width", GroupName = "Support/Resistance", Order = 5)]
        public int SupportResistanceLineWidth
        {
            get
            {
                return nSupportResistanceLineWidth;
            }
            set
            {
                nSupportResistanceLineWidth = Math.Max(1, value);
            }
        }

        /// <summary>
        /// NinjaScriptProperty makes this one of the indicator's input parameters, as are the two
        /// colors below.
        /// </summary>
        [NinjaScriptProperty]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Dash Style", GroupName = "Support/Resistance", Order = 6)]
        public DashStyleHelper SupportResistanceLineStyle
        {
            get { return eSupportResistanceLineStyle; }
            set { eSupportResistanceLineStyle = value; }
        }

        [NinjaScriptProperty]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Support Color", GroupName = "Support/Resistance", Order = 3)]
        [XmlIgnore()]
        public Brush SupportColor
        {
            get { return bSupportColor; }
            set { bSupportColor = value; }
        }

        [Browsable(false)]
        public string bSupportColorSerialize
        {
            get { return Serialize.BrushToString(bSupportColor); }
            set { bSupportColor = Serialize.StringToBrush(value); }
        }

        [XmlIgnore()]
        [NinjaScriptProperty]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Resistance Color", GroupName = "Support/Resistance", Order = 4)]
        public Brush ResistanceColor
        {
            get { return bResistanceColor; }
            set { bResistanceColor = value; }
        }

        [Browsable(false)]
        public string bResistanceColorSerialize
        {
            get { return Serialize.BrushToString(bResistanceColor); }
            set { bResistanceColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Minimum bar height in ticks, at least 1, needed to draw a support/resistance line.
        /// </summary>
        [Display(ResourceType = typeof(Custom.Resource), Name = "Support Resistance Line Pullback (Ticks)", GroupName = "Support/Resistance", Order = 2)]
        public int SupportResistancePullbackTicks
        {
            get
            {
                return nSupportResistancePullbackTicks;
            }
            set
            {
                nSupportResistancePullbackTicks = Math.Max(1, value);
            }
        }

        #endregion

        #endregion
    }
}
