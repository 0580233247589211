/*
 * Display state for the scanned-mark rows under an order line, for ordinary marks and alcohol
 * marks alike. Each row has a quantity column width of 15% of the screen width, a selection flag
 * and a background color that follows the flag. Both classes raise PropertyChanged by property
 * name.
 */
using System;
using System.ComponentModel;

using Xamarin.Forms;

using DraneRex.Droid;
using DraneRex.Core;
using DraneRex.Controls;

namespace DraneRex.OCPI
{
    public partial class OCPISpecMarkRow : INotifyPropertyChanged
    {
        public int QuantityWidth
        {
            // Example: a screen width of 720 gives Convert.ToInt32(108.0) = 108; a fractional
            // result is rounded to the nearest integer, with halves going to even.
            get { return Convert.ToInt32(MainActivity.BaseControl.ScreenWidth * 0.15); }
        }


        public bool IsSelected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // The BackColor setter discards the value; this assignment only announces
                // BackColor, so the getter is re-read with the new flag.
                BackColor = BaseControl.EditColor;
            }
        }

        public Color BackColor
        {
            get
            {
                if (!IsSelected)
                {
                    return BaseControl.EditColor;
                }
                return BaseControl.BackGroundColor;
            }
            set { OnPropertyChanged("BackColor"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string prop = "")
        {
            // Any exception is swallowed, including the NullReferenceException when no handler is
            // attached, so notifying an unbound row does not throw.
            try
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
            catch (Exception)
            {
            }
        }

    }

    public partial class OCPISpecAlcoRow : INotifyPropertyChanged
    {
        public int QuantityWidth
        {
            get { return Convert.ToInt32(MainActivity.BaseControl.ScreenWidth * 0.15); }
        }


        public bool IsSelected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // As in OCPISpecMarkRow, this only triggers the BackColor notification.
                BackColor = BaseControl.EditColor;
            }
        }

        public Color BackColor
        {
            get
            {
                if (!IsSelected)
                {
                    return BaseControl.EditColor;
                }
                return BaseControl.BackGroundColor;
            }
            set { OnPropertyChanged("BackColor"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string prop = "")
        {
            try
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
            catch (Exception)
            {
            }
        }

    }
}
