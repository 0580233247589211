/*
 * Wraps three checkable date inputs (a single date plus a from/to range) and exposes their dates
 * and checked flags as plain properties that read and write the child views directly. The private
 * OnChange methods relay each child's change notification through their own public event, with
 * this control as sender and the original PropertyChangedEventArgs. HeaderDateStr builds a summary
 * in which DateTime.MinValue means unset and a single date takes priority over the range. Layout
 * adapts to narrow screens once at construction and resizes the range caption on every size
 * change.
 */
using System;
using System.ComponentModel;
using DraneRex.Core;
using DraneRex.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterDate : ContentView
    {
        #region Properties

        public event PropertyChangedEventHandler DateChanged;
        public event PropertyChangedEventHandler DateFromChanged;
        public event PropertyChangedEventHandler DateToChanged;

        public DateTime Date
        {
            get { return DateDoc.Date; }
            set { DateDoc.Date = value; }
        }

        public bool IsCheckedDate
        {
            get { return DateDoc.Checked; }
            set { DateDoc.Checked = value; }
        }
        public DateTime DateFrom
        {
            get { return DateDocFrom.Date; }
            set { DateDocFrom.Date = value; }
        }
        public bool IsCheckedDateFrom
        {
            get { return DateDocFrom.Checked; }
            set { DateDocFrom.Checked = value; }
        }

        public DateTime DateTo
        {
            get { return DateDocTo.Date; }
            set { DateDocTo.Date = value; }
        }

        public bool IsCheckedDateTo
        {
            get { return DateDocTo.Checked; }
            set { DateDocTo.Checked = value; }
        }

        public string HeaderDateStr
        {
            get
            {
                // If Date is set, only it is shown; otherwise from and to are appended separately,
                // e.g. only DateFrom set gives a leading space, the prefix and that date; with
                // nothing set, the fixed placeholder text is returned.
                string result = string.Empty;

                if (Date != DateTime.MinValue)
                    result += ServiceFunc.DateToStr(Date);
                else if (DateFrom != DateTime.MinValue || DateTo != DateTime.MinValue)
                {
                    if (DateFrom != DateTime.MinValue)
                        result += $" c {ServiceFunc.DateToStr(DateFrom)}";
                    
                    if (DateTo != DateTime.MinValue)
                        result += $" по {ServiceFunc.DateToStr(DateTo)}";
                }
                else
                    result += "не задана";
                return result;
            }
        }
        #endregion

        public FilterDate(DateTime date, DateTime dateFrom, DateTime dateTo)
        {
            // The date properties write into DateDoc, DateDocFrom and DateDocTo, so they can only
            // be set after InitializeComponent creates those views.
            InitializeComponent();
            Date = date;
            DateFrom = dateFrom;
            DateTo = dateTo;

            // On screens 320 wide or narrower, the shorter range caption replaces the separate
            // from/to captions, which are hidden.
            if (MainActivity.BaseControl.ScreenWidth <= 320)
            {
                RangeLB.Text = "... в диапазоне c/по";
                DateFromLB.IsVisible = false;
                DateToLB.IsVisible = false;
            }

            // Width is unknown in the constructor, so the caption width is recomputed whenever the
            // control is resized.
            SizeChanged +=  OnSizeChanged;
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            // The caption takes 60% of the control width, e.g. a width of 200 gives 120.
            RangeLB.WidthRequest = 0.6 * Width;
        }

        private void OnChangeDateCur(object sender, PropertyChangedEventArgs e)
        {
            DateChanged?.Invoke(this, e);
        }

        private void OnChangeDateFrom(object sender, PropertyChangedEventArgs e)
        {
            DateFromChanged?.Invoke(this, e);
        }

        private void OnChangeDateTo(object sender, PropertyChangedEventArgs e)
        {
            DateToChanged?.Invoke(this, e);
        }     
    }
}
