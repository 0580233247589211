/*
 * Draws one planogram unit as frames scaled to fit the screen. The constructor fills the unit, its
 * shelves and its zones from a PGPaintModel, then reads KoefDraw, which computes the scale and the
 * centring offsets on first use. Drawing runs only when that scale is positive. Model sizes are
 * multiplied by the scale, shifted by _leftX, and flipped vertically with _bottomY so that model y
 * grows upward from the bottom edge. Zone colours and labels come from IShowPG.GetZoneInfo for
 * each zone.
 */
using DraneRex.Interfaces;
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class PGUnit : AbsoluteLayout
    {
        private PGPaintModel _pgModel;
        private IShowPG _showPG;
        /// <summary>
        /// -1 means not yet computed. If PgData is null it stays -1, and every read of KoefDraw
        /// retries the calculation.
        /// </summary>
        private decimal _koefDraw;
        /// <summary>
        /// Pixel offsets that centre the scaled unit. They are set together with _koefDraw, so GetX
        /// and GetY are only meaningful after KoefDraw has been read.
        /// </summary>
        private int _leftX;
        private int _bottomY;

        private SmtPlanogrammaUnit1 _unit;
        private List<SmtPlanogrammaUnitShelf> _shelfs;
        private List<SmtPlanogrammaZone> _zones;

        private BaseControl BaseControl
        {
            get { return Droid.MainActivity.BaseControl; }
        }

        private decimal KoefDraw
        {
            get
            {
                if (_koefDraw < 0)
                    CalculateCoefDraw();

                return _koefDraw;
            }
        }

        private void CalculateCoefDraw()
        {
            if (_pgModel.PgData != null)
            {
                // Also adds a transparent frame covering the screen minus 30 units of height,
                // placed before any unit drawing.
                WidthRequest = BaseControl.ScreenWidth;
                HeightRequest = BaseControl.ScreenHeight;

                Children.Add(new Frame
                {
                    Padding = new Thickness(1),
                    BorderColor = Color.Transparent,
                    BackgroundColor = Color.Transparent,
                    CornerRadius = 0
                }, new Rectangle(0, 0, BaseControl.ScreenWidth, BaseControl.ScreenHeight - 30d), 0);

                // Leaves 10 units of horizontal and 50 of vertical margin. For example, a 410x850
                // screen gives cw 400 and ch 800.
                var cw = Convert.ToDecimal(BaseControl.ScreenWidth - 10d);
                var ch = Convert.ToDecimal(BaseControl.ScreenHeight - 50d);

                var unitH = GetUnitHeigth(true);

                // The first fit uses DimY. When the unit height with zones is positive, it is
                // replaced by a fit against that height. With DimX 200 and unitH 160 the scale is
                // min(400/200, 800/160) = 2.
                _koefDraw = Math.Min(cw / _unit.DimX, ch / _unit.DimY);

                if (unitH > 0)
                    _koefDraw = Math.Min(cw / _unit.DimX, ch / unitH);

                // Continuing the example: _leftX = (410 - 200*2)/2 = 5, and _bottomY = (850 -
                // 160*2)/2 = 265.
                _leftX = Convert.ToInt32(Math.Round((Convert.ToDouble(BaseControl.ScreenWidth) - Convert.ToDouble(_unit.DimX * _koefDraw)) / 2d));
                _bottomY = Convert.ToInt32(Math.Round((Convert.ToDouble(BaseControl.ScreenHeight) - Convert.ToDouble(unitH * _koefDraw)) / 2d));
            }
        }

        public PGUnit(IShowPG showPG, int unitId)
        {
            _showPG = showPG;
            _koefDraw = -1;
            _pgModel = new PGPaintModel(showPG.GetModel());
            _pgModel.GetUnitData(unitId, out _unit, out _shelfs, out _zones);
            if (KoefDraw > 0)
                DrawPgUnit();

            BackgroundColor = BaseControl.EditColor;
        }

        private void DrawPgUnit()
        {
            // Uses the height without the extra zone space, so the outline ends at the tallest
            // shelf.
            var unitH = GetUnitHeigth(false);

            if (unitH > 0)
            {
                var x = GetX(0);
                var dx = RecalcToScreen(_unit.DimX);

                var y = GetY(0);
                var dy = RecalcToScreen(unitH);

                // The maroon outline spans from the unit's bottom (y) up by dy, because the frame
                // rectangle's top edge is y - dy.
                Children.Add(new Frame
                {
                    Padding = new Thickness(1),
                    BorderColor = Color.Maroon,
                    BackgroundColor = Color.Transparent,
                    CornerRadius = 0
                }, new Rectangle(x, y - dy, dx, dy), 0);

                // A hooks rack with a zone list draws its zones at their own positions, like a
                // pallet. Other racks with shelves draw one frame per shelf plus that shelf's
                // zones. Non-rack units draw pallet zones.
                if (IsUnitRack() && _shelfs != null && _shelfs.Count > 0)
                {
                    if (_unit.TypeId == Convert.ToInt32(PlanogrammaUnitType.HooksRack) && _zones != null)
                        DrawPalletZone();
                    else
                    {
                        foreach (var shelf in _shelfs)
                        {
                            // Every shelf frame starts at the unit bottom and rises to the shelf's
                            // height, so the shelf frames nest inside one another.
                            dy = RecalcToScreen(shelf.Height);
                            Children.Add(new Frame
                            {
                                Padding = new Thickness(1),
                                BorderColor = Color.Maroon,
                                BackgroundColor = Color.Transparent,
                                CornerRadius = 0
                            }, new Rectangle(x, y - dy, dx, dy), 0);

                            DrawShelfZone(shelf, unitH);
                        }
                    }
                }
                else
                    DrawPalletZone();
            }
        }

        /// <summary>
        /// Returns 0 for a null or Invalid unit and for a rack with no shelves. A non-rack returns
        /// DimY. A rack returns its tallest shelf height; on ties the first listed shelf is used.
        /// </summary>
        public decimal GetUnitHeigth(bool withZones)
        {
            if (_unit != null && _unit.TypeId != Convert.ToInt32(PlanogrammaUnitType.Invalid))
            {

                if (IsUnitRack())
                {
                    var height = 0M;
                    var shId = 0;

                    if (_shelfs != null && _shelfs.Count > 0)
                    {
                        foreach (var shelf in _shelfs)
                        {
                            if (shelf.Height > height)
                            {
                                height = shelf.Height;
                                shId = shelf.ShelfId;
                            }
                        }

                        if (withZones)
                        {
                            var allow = false;
                            foreach (var zone in _zones)
                            {
                                if (zone.ShelfId == shId)
                                {
                                    allow = true;
                                    break;
                                }
                            }

                            // Adds room above the top shelf when a zone sits on it. Shelves 40 and
                            // 120 with DimY 100 and a zone on the 120 shelf give 120 + min(120,
                            // 100) = 220.
                            if (allow)
                                height += Math.Min(height, _unit.DimY);
                        }

                        return height;
                    }
                }
                else
                    return _unit.DimY;
            }

            return 0;
        }

        /// <summary>
        /// Only the cooling rack, rack and hooks rack types count as racks.
        /// </summary>
        private bool IsUnitRack()
        {
            if (_unit.TypeId == Convert.ToInt32(PlanogrammaUnitType.CoolingRack)
                      || _unit.TypeId == Convert.ToInt32(PlanogrammaUnitType.Rack)
                      || _unit.TypeId == Convert.ToInt32(PlanogrammaUnitType.HooksRack))
                return true;

            return false;
        }

        private int GetRealX(int x)
        {
            return _leftX + x;
        }

        private int GetX(decimal x)
        {
            return GetRealX(RecalcToScreen(x));
        }

        /// <summary>
        /// Flips y so that model 0 maps near the bottom. With ScreenHeight 850 and _bottomY 265, y
        /// 0 becomes 850 - 3 - 265 = 582.
        /// </summary>
        private int GetRealY(int y)
        {
            return Convert.ToInt32(BaseControl.ScreenHeight - 3d - _bottomY - y);
        }

        private int GetY(decimal y)
        {
            return GetRealY(RecalcToScreen(y));
        }

        /// <summary>
        /// Math.Round on a decimal rounds midpoints to even, so 2.5 becomes 2.
        /// </summary>
        public int RecalcToScreen(decimal val)
        {
            return Convert.ToInt32(Math.Round(val * KoefDraw));
        }

        private void DrawShelfZone(SmtPlanogrammaUnitShelf shelf, decimal heightUnit)
        {
            var y = GetY(shelf.Height);
            foreach (var zone in _zones)
            {
                if (zone.ShelfId == shelf.ShelfId)
                {
                    // Each zone is inset 2 units right of its position. Its top edge sits zHeight
                    // above the shelf line, and zHeight is then cut by 3 to leave a gap under the
                    // next shelf.
                    var x = GetX(zone.PosX) + 2;
                    var dx = RecalcToScreen(zone.DimX);

                    var zHeight = RecalcToScreen(GetShelfZoneHeight(zone.ShelfId, heightUnit, _unit,
                        _shelfs));
                    var dy = y - zHeight + 1;
                    zHeight -= 3;

                    DrawZone(zone, x, dy, dx, zHeight);
                }
            }
        }

        private void DrawPalletZone()
        {
            foreach (var zone in _zones)
            {
                // The frame's top edge is the zone's bottom y minus its scaled height, with 1 unit
                // of inset on each axis.
                var x = GetX(zone.PosX) + 1;
                var dx = RecalcToScreen(zone.DimX);

                var y = GetY(zone.PosY) - 1;

                var dy = RecalcToScreen(zone.DimY);
                y -= dy;
                DrawZone(zone, x, y, dx, dy);
            }
        }

        private void DrawZone(SmtPlanogrammaZone zone, int x, int y, int dx, int dy)
        {
            var borderColor = BaseControl.BtDisableColor;
            var backColor = BaseControl.BtDisableColor;

            var isPlace = false;
            string idStr;
            var level = _showPG.GetZoneInfo(zone, out isPlace, out idStr);

            // Level 1 uses the background colour, level 2 dark orange, and any other level the
            // disabled-button colour. A place zone then gets a maroon border.
            if (level == 1)
            {
                borderColor = BaseControl.BackGroundColor;
                backColor = BaseControl.BackGroundColor;
            }
            else if (level == 2)
            {
                borderColor = Color.DarkOrange;
                backColor = Color.DarkOrange;
            }

            if (isPlace)
                borderColor = Color.Maroon;

            var frame = new Frame
            {
                Padding = new Thickness(2),
                BorderColor = borderColor,
                BackgroundColor = borderColor,
                CornerRadius = 0
            };
            Children.Add(frame, new Rectangle(x, y, dx, dy), 0);

            // The font is 20% of the smaller side, so a 100x50 zone gets size 10.
            var lbl = new Label
            {
                TextColor = BaseControl.TextColor,
                Text = idStr,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                FontSize = Math.Min(Convert.ToDouble(dy), Convert.ToDouble(dx)) * 0.2
            };
            // When the fill differs from the border, the outer frame acts as a 2-unit border
            // around an inner frame in the fill colour. Otherwise the label sits directly inside
            // the outer frame.
            if (backColor != borderColor)
                frame.Content = new Frame
                {
                    Padding = new Thickness(2),
                    BorderColor = borderColor,
                    BackgroundColor = backColor,
                    CornerRadius = 0,
                    Content = lbl
                };
            else
                frame.Content = lbl;
        }

        /// <summary>
        /// Returns the gap from this shelf to the next taller one. With shelves 40, 80 and 120,
        /// shelf 40 gets 40. The top shelf, or a next shelf whose ShelfId is not positive, falls
        /// back to min(heightUnit, DimY). An unknown shelfId starts from height 0.
        /// </summary>
        public decimal GetShelfZoneHeight(int shelfId, decimal heightUnit, SmtPlanogrammaUnit1 unit, List<SmtPlanogrammaUnitShelf> shelfs)
        {
            var result = 0M;
            var nextHeight = 0M;
            var shId = -1;

            foreach (var shelf in shelfs)
            {
                if (shelfId == shelf.ShelfId)
                    result = shelf.Height;
            }

            foreach (var shelf in shelfs)
            {
                if (shelf.Height > result)
                {
                    if ((nextHeight == 0 || nextHeight > shelf.Height))
                    {
                        nextHeight = shelf.Height;
                        shId = shelf.ShelfId;
                    }
                }
            }

            if (nextHeight > 0 && shId > 0)
                return nextHeight - result;

            return Math.Min(heightUnit, unit.DimY);
        }

    }
}
