// Stand-in for the few WPF types that NinjaTrader 8 hands to the indicator (brushes and text alignment).
// WPF does not run here and is not rebuilt: a brush is one ARGB colour.
namespace System.Windows
{
    public enum TextAlignment
    {
        Center
    }
}

namespace System.Windows.Media
{
    /// <summary>
    /// Concrete here; WPF's Brush is abstract, without Color.
    /// </summary>
    public class Brush
    {
        public readonly uint Color;

        public Brush(uint color)
        {
            Color = color;
        }
    }

    public static class Brushes
    {
        public static readonly Brush AliceBlue = new Brush(0xFFF0F8FF);
        public static readonly Brush Aquamarine = new Brush(0xFF7FFFD4);
        public static readonly Brush GreenYellow = new Brush(0xFFADFF2F);
        public static readonly Brush IndianRed = new Brush(0xFFCD5C5C);
        public static readonly Brush Orange = new Brush(0xFFFFA500);
        public static readonly Brush Purple = new Brush(0xFF800080);
        public static readonly Brush Transparent = new Brush(0x00FFFFFF);
        public static readonly Brush Wheat = new Brush(0xFFF5DEB3);
    }
}
