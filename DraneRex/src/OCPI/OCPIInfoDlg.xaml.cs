/*
 * Shows a summary of an OCPI job: item counts, quantities and sums over the specification rows,
 * plus an editable new supply date and time. The constructor reloads the specification when the
 * parent dialog asks for it, totals the rows and fills the labels and pickers from the job data.
 * When the new date or time differs from the original, the old value is shown in maroon.
 * Confirming writes any changed values to the job and the database through the parent's model,
 * while confirming, the back button or a hardware key all close the dialog through the parent.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Android.Views;
using static DraneRex.Droid.MainActivity;
using DraneRex.Controls;
using DraneRex.Core;
using static DraneRex.OCPI.OCPIProcPageEnd;

namespace DraneRex.OCPI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OCPIInfoDlg : ContentPage
    {
        /// <summary>
        /// Every property below reads through this parent, so it is assigned first in the
        /// constructor before anything touches them.
        /// </summary>
        private OCPIProcPageEnd _parent;
        private ObservableCollection<OCPISpecRow> SpecRows { get => _parent.ParentDlg.SpecPage.SpecRows; }
        private Smt_OCPIJob ProcData { get => _parent.ParentDlg.OCPIProcModel.OCPIModel.ProcData; }

        private BaseControl BaseControl { get => DraneRex.Droid.MainActivity.BaseControl; }

        public OCPIModel OCPIModel { get => _parent.OCPIModel; }



        public OCPIInfoDlg(OCPIProcPageEnd parent)
        {
            _parent = parent;
            InitializeComponent();
            // The reload must come before the totals loop so the counts include freshly scanned
            // markings.
            if (_parent.ParentDlg.IsNeedReloadSpec)
            {   // перезагрузка спецификации (после сканирования маркировки)
                _parent.ParentDlg.SpecPage.ReloadSpec();
            }

            int ArtQtyOC = 0, ArtQtyReal = 0;
            decimal QtyOC = 0, QtyReal = 0, SummOC = 0, SummReal = 0;
            // Ordered and real totals are counted separately, and any nonzero value counts,
            // negatives included; e.g. Quantity 2, RealQuantity 0, Price 10 adds 1 article, 2
            // units and 20 to the ordered side only.
            foreach (OCPISpecRow row in SpecRows)
            {
                if (row.Quantity != 0)
                {
                    ArtQtyOC++;
                    QtyOC += row.Quantity;
                    SummOC += row.Quantity * row.Price;
                }
                if (row.RealQuantity != 0)
                {
                    ArtQtyReal++;
                    QtyReal += row.RealQuantity;
                    SummReal += row.RealQuantity * row.Price;
                }
            }


            QtyArtOCLB.Text = ArtQtyOC.ToString();
            QtyArtRealLB.Text = ArtQtyReal.ToString();
            QtyOCLB.Text = QtyOC.ToString();
            QtyRealLB.Text = QtyReal.ToString();
            SumOCLB.Text = SummOC.ToString();
            SumRealLB.Text = SummReal.ToString();

            SupplyDate.Date = ProcData.NewSupplyDate;
            SupplyTime.Time = ProcData.NewSupplyTimeSpan;

            // The old-value label is filled only when the value changed; otherwise it keeps
            // whatever the XAML gave it.
            if (ProcData.NewSupplyDate != ProcData.SupplyDate)
            {
                FormattedString s = new FormattedString();
                s.Spans.Add(new Span
                {
                    Text = "Дата поставки:\n\r",
                    ForegroundColor = BaseControl.TextColor,
                    FontSize = BaseControl.TextHeight
                });
                s.Spans.Add(new Span
                {
                    Text = " старая(" + ServiceFunc.DateToStr(ProcData.SupplyDate) + ")",
                    ForegroundColor = Color.Maroon,
                    FontSize = 0.3 * BaseControl.MinSizeEdit
                });
                SupplyDateOld.FormattedText = s;
            }
            if (ProcData.NewSupplyTime != ProcData.SupplyTime)
            {
                FormattedString s = new FormattedString();
                s.Spans.Add(new Span
                {
                    Text = "Время поставки:\n\r",
                    ForegroundColor = BaseControl.TextColor,
                    FontSize = BaseControl.TextHeight
                });
                s.Spans.Add(new Span
                {
                    Text = " старое(" + ProcData.SupplyTimeStr + ")",
                    ForegroundColor = Color.Maroon,
                    FontSize = 0.3 * BaseControl.MinSizeEdit
                });
                SupplyTimeOld.FormattedText = s;
            }

            // Once the job is ended, the supply date and time become read-only.
            SupplyDate.IsEnabled = !ProcData.IsEnded;
            SupplyTime.IsEnabled = !ProcData.IsEnded;
        }


        private void OnOK(object sender, EventArgs e)
        {
            // The time is stored as the string of ServiceFunc.TimeSpanToInt's result, so it is
            // compared with NewSupplyTime as text.
            DateTime newSupplyDate = SupplyDate.Date;
            string newSupplyTime = ServiceFunc.TimeSpanToInt(SupplyTime.Time).ToString();
            // The database update runs only when the date or the time actually changed, so
            // pressing OK with no edits writes nothing.
            if (newSupplyDate != ProcData.NewSupplyDate ||
                ProcData.NewSupplyTime != newSupplyTime)
            {
                ProcData.NewSupplyDate = newSupplyDate;
                ProcData.NewSupplyTime = newSupplyTime;
                _parent.OCPIProcModel.UpdateSupplyDateTimeBD();
            }
            // Re-syncs the picker with the time now held in the job data.
            SupplyTime.Time = ProcData.NewSupplyTimeSpan;

            _parent.CloseInfoDlg();
        }


        /// <summary>
        /// Returning true suppresses the default back navigation, leaving the closing to the
        /// parent.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _parent.CloseInfoDlg();
            return true;
        }
        /// <summary>
        /// The key handler is added here and removed in OnDisappearing, so it fires only while this
        /// page is shown and is not stacked on repeated appearances.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // установка фокуса
            if (Instance.IsHardwareKeys)
            {
                btOK.Focus();
            }
            //  добавляем обработчик нажатия кнопки
            Instance._KeyDownHandler += this.OnKeyDown;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Instance._KeyDownHandler -= this.OnKeyDown;
        }
        /// <summary>
        /// Any key press closes the dialog without saving edits to the date or time.
        /// </summary>
        public void OnKeyDown(object sender, Keycode keyCode)
        {
            _parent.CloseInfoDlg();
        }
    }
}
