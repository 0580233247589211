/*
 * Draws a planogram into an absolute layout. It scales the planogram's sizes to fit the screen,
 * adds an outer frame, and then adds one PGElementFrame for each unit, placed and rotated from the
 * unit's position and angle. Unit colours come from the unit type and from the property rows and
 * selected zone that the IShowPG supplies. The scale is computed the first time KoefDraw is read,
 * after the constructor has built the PGPaintModel. If there is no planogram data, the scale stays
 * -1 and only the background colour is applied.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Interfaces;
using DraneRex.Objects;
using DraneRex.Core;
using DraneRex;
using DraneRex.Droid;

namespace DraneRex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class PGPaint : AbsoluteLayout
    {
        public const int UNIT_CONTAIN_NOT = 0;
        public const int UNIT_CONTAIN_CLASSIF = 1;
        public const int UNIT_CONTAIN_ARTICLE = 2;

        private PGPaintModel _pgModel;
        private IShowPG _showPG;
        /// <summary>
        /// Screen units per planogram unit; -1 means it has not been computed yet.
        /// </summary>
        private decimal _koefDraw;

        private BaseControl BaseControl => MainActivity.BaseControl;

        public SmtPlanogrammaInfo PgData => _pgModel.PgData;

        private decimal KoefDraw 
        { 
            get
            {
                // If PgData is null, CalculateCoefDraw leaves the value at -1, so every later read
                // tries again.
                if (_koefDraw < 0) 
                    CalculateCoefDraw();
                return _koefDraw;
            } 
        }

        private void CalculateCoefDraw()
        {
            if (_pgModel.PgData == null)
                return;

            decimal scrW = System.Convert.ToDecimal(BaseControl.ScreenWidth);
            decimal scrH = System.Convert.ToDecimal(BaseControl.ScreenHeight - 3);
            // The smaller ratio is used so the planogram fits in both directions. Example: a
            // 1000x600 screen (597 after the 3-unit margin) and a 500x200 planogram give min(2,
            // 2.985) = 2.
            _koefDraw = Math.Min(scrW / PgData.DimX, scrH / PgData.DimY);
        }

        public PGPaint(IShowPG showPG)
        {
            _showPG = showPG;
            // This must be -1 before KoefDraw is first read below, so the scale is computed from
            // the model loaded on the next line.
            _koefDraw = -1;
            _pgModel = new PGPaintModel(showPG.GetModel());

            if (KoefDraw > 0 )
            {
                this.WidthRequest = Convert.ToInt32(PgData.DimX * KoefDraw);
                this.HeightRequest = Convert.ToInt32(PgData.DimY * KoefDraw);

                Frame frmOut = new Frame();
                frmOut.BorderColor = Color.Maroon;
                frmOut.BackgroundColor = Color.Transparent;
                frmOut.CornerRadius = 0;
                frmOut.Padding = new Thickness(1);
                // The outer frame covers exactly the scaled planogram area, giving it a maroon
                // outline.
                this.Children.Add(frmOut, new Rectangle(0, 0, Convert.ToInt32(PgData.DimX * KoefDraw), Convert.ToInt32(PgData.DimY * KoefDraw) ));

                // Units may be null when the units table is empty, and the loop is then skipped.
                if (PgData.Units != null)
                foreach (SmtPlanogrammaUnit1 unit in PgData.Units)
                {
                    DrawPgUnit(unit);
                }
            }
            this.BackgroundColor = BaseControl.EditColor;
        }

        private void DrawPgUnit(SmtPlanogrammaUnit1 unit)
        {
            //rectangle borders
            decimal posX = unit.PosX * KoefDraw;
            decimal posY = unit.PosY * KoefDraw;
            int iX1 = Convert.ToInt32(Math.Round(posX));
            int iY1 = Convert.ToInt32(Math.Round(posY));
            Point p = new Point(iX1, iY1);

            // Rotation is in degrees and is converted to radians. From the unit's position, the
            // corners go along the width (DimX) by (cos, sin) and then along the depth (DimY) by
            // (-sin, cos).
            decimal sinRot = Convert.ToDecimal(Math.Sin(unit.Rotation * Math.PI / 180));
            decimal cosRot = Convert.ToDecimal(Math.Cos(unit.Rotation * Math.PI / 180));

            decimal posX2 = posX + unit.DimX * KoefDraw * cosRot;
            decimal posY2 = posY + unit.DimX * KoefDraw * sinRot;
            int iX2 = Convert.ToInt32(Math.Round(posX2));
            int iY2 = Convert.ToInt32(Math.Round(posY2));

            p = new Point(iX2, iY2);


            decimal dimx_sin = unit.DimY * KoefDraw * sinRot;
            decimal dimx_cos = unit.DimY * KoefDraw * cosRot;
            int iX3 = Convert.ToInt32(Math.Round(posX2 - dimx_sin));
            int iY3 = Convert.ToInt32(Math.Round(posY2 + dimx_cos));

            p = new Point(iX3, iY3);


            int iX4 = Convert.ToInt32(Math.Round(posX - dimx_sin));
            int iY4 = Convert.ToInt32(Math.Round(posY + dimx_cos));;
            p = new Point(iX4, iY4);

            // The layout rectangle is not rotated, so its top-left is chosen to put its centre at
            // the midpoint between the first and third corners. The frame's own Rotation then
            // turns it about that centre. Example: position (0,0), scaled size 40x20 and rotation
            // 90 give a third corner of (-20,40), a centre of (-10,20) and a shift of (-30,10).
            double shiftX = Convert.ToDouble(posX + ((posX2 - dimx_sin) - posX) / 2 - unit.DimX * KoefDraw / 2);
            double shiftY = Convert.ToDouble(posY + ((posY2 + dimx_cos - posY) / 2 - unit.DimY * KoefDraw / 2));

            Color border = BaseControl.BtDisableColor;
            Color backgr = BaseControl.BtDisableColor;
            // Units of type 5 are drawn dark grey; every other type starts in the disabled button
            // colour.
            if (unit.TypeId == 5)
            {
                border = Color.DarkGray;
                backgr = Color.DarkGray;
            }

            // Each property row with this unit's Id recolours the unit. An empty article gives the
            // background colour, and any other article gives dark orange. When the selected zone
            // lies in this unit, the fill becomes maroon, so the border and fill differ. If
            // several rows match, the last one decides.
            if (_showPG.GetPropRows() != null && _showPG.GetPropRows().Count > 0)
            {
                foreach (var prow in _showPG.GetPropRows())
                {
                    if (prow.UnitId == unit.Id)
                    {
                        if (string.IsNullOrEmpty(prow.Article))
                        {
                            border = BaseControl.BackGroundColor;
                            backgr = BaseControl.BackGroundColor;
                        }
                        else
                        {
                            border = Color.DarkOrange;
                            backgr = Color.DarkOrange;
                        }
                        if (_showPG.GetPGZone() != null && _showPG.GetPGZone().UnitId == unit.Id)
                        {
                            backgr = Color.Maroon;
                        }

                    }
                }
            }

            PGElementFrame frmUnit = new PGElementFrame(unit, border, backgr, KoefDraw);
            
            frmUnit.Clicked += OnClickAll;

            this.Children.Add(frmUnit, new Rectangle(shiftX, shiftY,
                Convert.ToDouble(unit.DimX * KoefDraw), Convert.ToDouble(unit.DimY * KoefDraw)));
        }


        void OnClickAll(object sender, EventArgs e)
        {
        }
    }

    /// <summary>
    /// A frame for one planogram unit. It is turned by the unit's rotation and shows the unit's
    /// title centred in a label.
    /// </summary>
    public class PGElementFrame : FrameEx
    {
        public SmtPlanogrammaUnit1 Unit { get; set; }

        public PGElementFrame(SmtPlanogrammaUnit1 unit, Color border, Color background, decimal koefRedr)
        {
            Unit = unit;

            BorderColor = border;
            BackgroundColor = background;
            Rotation = Convert.ToDouble(unit.Rotation);
            CornerRadius = 0;
            Padding = new Thickness(2);

            // The font size is a fifth of the shorter scaled side, so a 40x20 unit gets a size of
            // 4.
            Label lbl = new Label
            {
                TextColor = BaseControl.TextColor,
                Text = unit.TitleStr,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                FontSize = Convert.ToDouble(Math.Min(unit.DimY * koefRedr, unit.DimX * koefRedr) * 0.2M)
            };

            // When border and fill differ, the outer frame is filled with the border colour and an
            // inner frame carries the real fill. The outer frame's 2-unit padding then shows as a
            // solid band around the label area.
            if (border != background)
            {
                BorderColor = border;
                BackgroundColor = BorderColor;

                var frmInner = new Frame
                {
                    BorderColor = border,
                    BackgroundColor = background,
                    CornerRadius = 0,
                    Padding = new Thickness(2),
                    Content = lbl
                };

                this.Content = frmInner;
            } 
            else
            {
                BorderColor = border;
                BackgroundColor = background;

                Content = lbl;
            }
        }
    }
}
