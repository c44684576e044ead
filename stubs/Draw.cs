// Stand-in for NinjaTrader 8's drawing tools: each Draw call puts a drawing object, with what it was drawn with,
// into the indicator's DrawObjects under its tag; drawing the same tag again replaces it. Nothing is rendered.
using System.Windows;
using System.Windows.Media;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.NinjaScript.DrawingTools
{
    public class PriceLevel
    {
    }

    public class DrawingTool
    {
        public string Text;
        public double StartY;
        public double EndY;
        public int StartBar;
        public int EndBar;
        public Brush Brush;
        public DashStyleHelper DashStyle;
        public int Width;
        public TextPosition TextPosition;
    }

    public static class Draw
    {
        public static DrawingTool HorizontalLine(Indicator owner, string tag, double y, Brush brush, DashStyleHelper dashStyle, int width)
        {
            return Add(owner, tag, new DrawingTool { StartY = y, EndY = y, Brush = brush, DashStyle = dashStyle, Width = width });
        }

        /// <summary>
        /// isAutoScale is ignored in this stub; in NinjaTrader it decides whether the line counts
        /// toward the chart's price scale.
        /// </summary>
        public static DrawingTool Line(Indicator owner, string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY,
            Brush brush, DashStyleHelper dashStyle, int width)
        {
            return Add(owner, tag, new DrawingTool { StartBar = owner.CurrentBar - startBarsAgo, StartY = startY, EndBar = owner.CurrentBar - endBarsAgo,
                EndY = endY, Brush = brush, DashStyle = dashStyle, Width = width });
        }

        /// <summary>
        /// Only the text, bar, y and text brush are kept; pixel offset, font, alignment, outline
        /// brush, area brush and opacity are dropped here, though NinjaTrader draws with them.
        /// </summary>
        public static DrawingTool Text(Indicator owner, string tag, bool isAutoScale, string text, int barsAgo, double y, int yPixelOffset,
            Brush textBrush, SimpleFont font, TextAlignment alignment, Brush outlineBrush, Brush areaBrush, int areaOpacity)
        {
            int bar = owner.CurrentBar - barsAgo;
            return Add(owner, tag, new DrawingTool { Text = text, StartBar = bar, EndBar = bar, StartY = y, EndY = y, Brush = textBrush });
        }

        public static DrawingTool Text(Indicator owner, string tag, bool isAutoScale, string text, int barsAgo, double y, int yPixelOffset,
            Brush textBrush, SimpleFont font, TextAlignment alignment, Brush outlineBrush, Brush areaBrush, int areaOpacity,
            DashStyleHelper outlineDashStyle, int outlineWidth)
        {
            DrawingTool drawn = Text(owner, tag, isAutoScale, text, barsAgo, y, yPixelOffset, textBrush, font, alignment, outlineBrush, areaBrush, areaOpacity);
            drawn.DashStyle = outlineDashStyle;
            drawn.Width = outlineWidth;
            return drawn;
        }

        public static DrawingTool TextFixed(Indicator owner, string tag, string text, TextPosition textPosition)
        {
            return Add(owner, tag, new DrawingTool { Text = text, TextPosition = textPosition });
        }

        private static DrawingTool Add(Indicator owner, string tag, DrawingTool drawn)
        {
            owner.DrawObjects[tag] = drawn;
            return drawn;
        }
    }
}
