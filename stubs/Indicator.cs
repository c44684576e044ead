// Stand-in for NinjaTrader 8's indicator base and the host's part of driving it: states, historical bars,
// live trades and quotes, plots, series and the chart's drawing objects. Called members only.
// VendorLicense stands in for NinjaTrader's vendor licence server and always refuses.
using System;
using System.Collections.Generic;
using System.Windows.Media;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.NinjaScript
{
    // A value per bar, indexed bars ago from the owner's CurrentBar; a bar with no value reads the type's default.
    public class Series<T>
    {
        private readonly Indicator owner;
        private readonly Dictionary<int, T> values = new Dictionary<int, T>();

        public Series(Indicator owner)
        {
            this.owner = owner;
        }

        public T this[int barsAgo]
        {
            get
            {
                T value;
                values.TryGetValue(Bar(barsAgo), out value);
                return value;
            }
            set { values[Bar(barsAgo)] = value; }
        }

        private int Bar(int barsAgo)
        {
            int bar = owner.CurrentBar - barsAgo;
            if (bar < 0)
                throw new ArgumentOutOfRangeException("barsAgo", barsAgo, "Before the first bar.");
            return bar;
        }
    }
}

namespace NinjaTrader.NinjaScript.Indicators
{
    public abstract class Indicator
    {
        #region Set by the indicator
        public string Description;
        public string Name;
        public Calculate Calculate;
        public bool IsOverlay;
        public bool DisplayInDataBox;
        public bool DrawOnPricePanel;
        public bool DrawHorizontalGridLines;
        public bool DrawVerticalGridLines;
        public bool PaintPriceMarkers;
        public ScaleJustification ScaleJustification;
        public bool IsSuspendedWhileInactive;
        #endregion

        #region Kept by the host
        public readonly List<Plot> Plots = new List<Plot>();
        public readonly List<Series<double>> Values = new List<Series<double>>();
        public readonly List<Series<Brush>> PlotBrushes = new List<Series<Brush>>();
        public readonly Dictionary<string, DrawingTool> DrawObjects = new Dictionary<string, DrawingTool>();
        public readonly Bars Bars = new Bars();
        public readonly Series<double> High;
        public readonly Series<double> Low;
        public readonly Series<double> Close;
        public State State { get; private set; }
        public int CurrentBar { get; private set; }
        public bool IsFirstTickOfBar { get; private set; }
        /// <summary>
        /// TickSize can be set here; in NinjaTrader it comes from the instrument and scripts only
        /// read it.
        /// </summary>
        public double TickSize { get; set; }
        #endregion

        protected Indicator()
        {
            CurrentBar = -1;
            High = new Series<double>(this);
            Low = new Series<double>(this);
            Close = new Series<double>(this);
        }

        protected virtual void OnStateChange()
        {
        }

        protected virtual void OnBarUpdate()
        {
        }

        protected virtual void OnMarketData(MarketDataEventArgs marketDataUpdate)
        {
        }

        protected void AddPlot(Stroke stroke, PlotStyle plotStyle, string name)
        {
            Plots.Add(new Plot(stroke, plotStyle, name));
            Values.Add(new Series<double>(this));
            PlotBrushes.Add(new Series<Brush>(this));
        }

        // The vendor licence server: no licence is ever found, and the indicator stops here.
        protected void VendorLicense(string vendorName, string productName, string vendorUrl, string vendorEmail)
        {
            throw new UnauthorizedAccessException("No licence for " + productName + " by " + vendorName
                + " on this machine. To get one, write to " + vendorEmail + " or visit " + vendorUrl + ".");
        }

        #region The host's part
        /// <summary>
        /// Any state can be set here, in any order; in NinjaTrader the platform moves the indicator
        /// through its states.
        /// </summary>
        public void SetState(State state)
        {
            State = state;
            OnStateChange();
        }

        // A historical bar.
        public void AddBar(double high, double low, double close)
        {
            OpenBar(high, low, close);
            OnBarUpdate();
        }

        // A live trade with Calculate.OnEachTick: it opens a new bar or updates the current one.
        public void Trade(double price, long volume, bool opensBar)
        {
            if (opensBar)
            {
                OpenBar(price, price, price);
            }
            else
            {
                IsFirstTickOfBar = false;
                High[0] = Math.Max(High[0], price);
                Low[0] = Math.Min(Low[0], price);
                Close[0] = price;
            }
            OnBarUpdate();
            OnMarketData(new MarketDataEventArgs(MarketDataType.Last, price, volume));
        }

        // A market data update that reaches OnMarketData alone, such as Bid or Ask.
        public void MarketData(MarketDataType marketDataType, double price, long volume)
        {
            OnMarketData(new MarketDataEventArgs(marketDataType, price, volume));
        }

        private void OpenBar(double high, double low, double close)
        {
            Bars.Count++;
            CurrentBar = Bars.Count - 1;
            IsFirstTickOfBar = true;
            High[0] = high;
            Low[0] = low;
            Close[0] = close;
        }
        #endregion
    }
}
