/*
 * A line of the alcohol count specification. It shows the product name, compares TTN counts with
 * the counted totals, and swaps its colors when selected.
 */
using System.ComponentModel;
using DraneRex.Controls;
using DraneRex.Objects;
using Xamarin.Forms;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Класс строки из спецификации АЛКО подсчета
    /// </summary>
    public partial class ALCCSpecRow : INotifyPropertyChanged
    {
        public int PartCount
        {
            // This is the counted quantity not taken as single units. For example, AlcCount 12
            // with UnitCount 5 gives 7.
            get { return AlcCount - UnitCount; }
        }

        public bool IsSelected
        {
            get { return _selected; }
            set
            {
                // Both color setters ignore their values, so these assignments only raise change
                // events. The getters then swap colors: a selected row returns BackGroundColor for
                // BackColor and EditColor for TitleColor, and an unselected row the reverse.
                _selected = value;
                TitleColor = BaseControl.BackGroundColor;
                BackColor = BaseControl.EditColor;
            }
        }

        public string Title { get { return AlcName; } }

        public bool IsPersistAlcCode { get { return !string.IsNullOrEmpty(AlcCode); } }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string prop = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        public Color BackColor
        {
            get { return (IsSelected) ? BaseControl.BackGroundColor : BaseControl.EditColor; }
            set { OnPropertyChanged("BackColor"); }
        }
        public Color TitleColor
        {
            get { return (IsSelected) ? BaseControl.EditColor : BaseControl.BackGroundColor; }
            set { OnPropertyChanged("TitleColor"); }
        }

        public string TTNAllStr
        {
            // These strings feed the row's display, where PartCount and UnitCount together always
            // add up to AlcCount.
            get { return $"ТТН всего {CountTTN}"; }
        }
        public string TTNUnStr
        {
            get { return $"ТТН шт. {CountTTNPDF}"; }
        }
        public string QPartStr
        {
            get { return $"Парт.кол. {PartCount}"; }
        }
        public string QUnitStr
        {
            get { return $"Шт.кол. {UnitCount}"; }
        }
        public string QAllStr
        {
            get { return $"Итого {AlcCount}"; }
        }

        public ALCCSpecRow()
        {
        }
    }
}
