// Stand-in for the NinjaTrader 8 types that the indicator and its drawing tools use, called members only.
// NinjaTrader 8 is a Windows trading platform that no registry serves and that can't run here.
using System;
using System.Globalization;
using System.Windows.Media;

namespace NinjaTrader.Cbi
{
    // Named by the usings of both files; nothing in it is called.
}

namespace NinjaTrader.Custom
{
    // The resource type that the Display attributes name.
    public class Resource
    {
    }
}

namespace NinjaTrader.Data
{
    public enum MarketDataType
    {
        Ask,
        Bid,
        Last
    }

    public class MarketDataEventArgs
    {
        public MarketDataEventArgs(MarketDataType marketDataType, double price, long volume)
        {
            MarketDataType = marketDataType;
            Price = price;
            Volume = volume;
        }

        public MarketDataType MarketDataType { get; private set; }
        public double Price { get; private set; }
        public long Volume { get; private set; }
    }

    public class Bars
    {
        public int Count { get; internal set; }
    }
}

namespace NinjaTrader.Gui
{
    public enum DashStyleHelper
    {
        Solid,
        Dash
    }

    public enum PlotStyle
    {
        Hash,
        Line
    }

    public class Stroke
    {
        public Brush Brush;
        public DashStyleHelper DashStyleHelper;
        public int Width;

        public Stroke(Brush brush, int width) : this(brush, DashStyleHelper.Solid, width)
        {
        }

        public Stroke(Brush brush, DashStyleHelper dashStyleHelper, int width)
        {
            Brush = brush;
            DashStyleHelper = dashStyleHelper;
            Width = width;
        }
    }

    public class Plot
    {
        public readonly string Name;
        public readonly PlotStyle PlotStyle;
        public readonly Stroke Stroke;

        public Plot(Stroke stroke, PlotStyle plotStyle, string name)
        {
            Stroke = stroke;
            PlotStyle = plotStyle;
            Name = name;
        }

        public int Width
        {
            get { return Stroke.Width; }
            set { Stroke.Width = value; }
        }
    }

    // Saves a colour setting as text and restores it.
    public static class Serialize
    {
        public static string BrushToString(Brush brush)
        {
            return "#" + brush.Color.ToString("X8");
        }

        public static Brush StringToBrush(string value)
        {
            return new Brush(uint.Parse(value.TrimStart('#'), NumberStyles.HexNumber));
        }
    }
}

namespace NinjaTrader.Gui.Chart
{
    public enum ScaleJustification
    {
        Right
    }
}

namespace NinjaTrader.Gui.Tools
{
    public class SimpleFont
    {
        public string Family;
        public double Size;
        public bool Bold;

        public SimpleFont(string family, double size)
        {
            Family = family;
            Size = size;
        }
    }
}

namespace NinjaTrader.NinjaScript
{
    /// <summary>
    /// NinjaTrader 8's State also has values such as Undefined and Terminated, which this stub's
    /// host never sets, so nothing here follows Realtime.
    /// </summary>
    public enum State
    {
        SetDefaults,
        Configure,
        DataLoaded,
        Historical,
        Transition,
        Realtime
    }

    /// <summary>
    /// NinjaTrader 8 also offers OnBarClose, its default, and OnPriceChange; only OnEachTick exists
    /// in this stub.
    /// </summary>
    public enum Calculate
    {
        OnEachTick
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class NinjaScriptPropertyAttribute : Attribute
    {
    }
}
