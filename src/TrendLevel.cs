/*
 * Declares TrendLevel, a PriceLevel subtype that adds nothing, plus two drawing-tool enums.
 * TextPosition names the five fixed-text anchors, such as the BottomRight passed to
 * Draw.TextFixed.
 */
#region Using declarations

using System.ComponentModel;
using System.Xml.Serialization;
using NinjaTrader.Data;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
	/// <summary>
	/// The NinjaTrader price level object.
	/// </summary>
	public class TrendLevel : PriceLevel
	{
        public TrendLevel() { }
	}
}

namespace NinjaTrader.NinjaScript.DrawingTools
{
	internal enum RegionHighlightMode
	{
		Time,
		Price
	}

	[TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
	public enum TextPosition
	{
		BottomLeft,
		BottomRight,
		Center,
		TopLeft,
		TopRight
	}
}
