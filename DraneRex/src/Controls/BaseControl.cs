using System;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Цвета и размеры элементов управления. Цвета общие для всех экранов и читаются через тип
    /// (BaseControl.TextColor, {x:Static}); размеры зависят от экрана устройства и читаются через
    /// экземпляр MainActivity.BaseControl.
    /// </summary>
    public class BaseControl
    {
        public static readonly Color MainColor = Color.FromHex("#004d7f");
        public static readonly Color BackGroundColor = Color.LightGoldenrodYellow;
        public static readonly Color TextColor = Color.Black;
        public static readonly Color EditColor = Color.White;
        public static readonly Color BtDisableColor = Color.FromHex("#c8c8c8");
        public static readonly Color ErrorColor = Color.FromHex("#ff8080");
        public static readonly double ButtonHeight = 50d;

        // Index 3 is the normal text; smaller indexes give larger text (1 for headers), larger
        // ones smaller text (5 for the counter badge).
        static readonly double[] _textScale = { 1.6, 1.3, 1.15, 1, 0.85, 0.7 };

        public double ScreenWidth { get; }
        public double ScreenHeight { get; }
        public double TextHeight { get; }
        public double MinSizeEdit => TextHeight * 2;
        public double MinSizeButton => TextHeight * 2.5;

        /// <param name="screenWidth">Ширина экрана в независимых от плотности единицах.</param>
        /// <param name="screenHeight">Высота экрана в тех же единицах.</param>
        public BaseControl(double screenWidth, double screenHeight)
        {
            ScreenWidth = screenWidth;
            ScreenHeight = screenHeight;
            // A 360-wide screen gives the normal text size of 20.
            TextHeight = Math.Round(screenWidth / 18);
        }

        public double GetTextSizeByIndex(int index)
        {
            index = Math.Max(0, Math.Min(index, _textScale.Length - 1));
            return Math.Round(TextHeight * _textScale[index]);
        }
    }
}
