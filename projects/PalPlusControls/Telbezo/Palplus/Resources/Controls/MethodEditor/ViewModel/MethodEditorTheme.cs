using System.Windows.Media;

namespace Telbezo.Palplus.Resources.Controls.MethodEditor.ViewModel
{
    /// <summary>
    /// Colours of the method editor. The defaults are the colours a new editor starts with: rows
    /// alternate between white and a light grey, parameter texts are black, group headers dark
    /// blue.
    /// </summary>
    public class MethodEditorTheme
    {
        /// <summary>Background of the even rows.</summary>
        public static readonly Brush DefaultAlternationBrushEven = CreateFrozen(Colors.White);

        /// <summary>Background of the odd rows.</summary>
        public static readonly Brush DefaultAlternationBrushOdd = CreateFrozen(Color.FromRgb(0xF0, 0xF0, 0xF0));

        /// <summary>Text of the parameter rows.</summary>
        public static readonly Brush DefaultParameterFontBrush = CreateFrozen(Colors.Black);

        /// <summary>Text of the group headers.</summary>
        public static readonly Brush DefaultGroupingFontBrush = CreateFrozen(Colors.DarkBlue);

        /// <summary>
        /// A shared brush must be frozen, so that every editor on any thread can use it.
        /// </summary>
        private static Brush CreateFrozen(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }
    }
}
