/*
 * Reads the stored remain filter into the form and shows the range boxes only while the range
 * option is chosen. On OK it checks both bounds before writing the option and the bounds back to
 * UserSettings.GHLP.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.GHLP
{
    /// <summary>
    /// The goods list's filter by remain: none, negative, non-negative, or a range whose bounds may each be
    /// empty. OK stores it and answers true; cancel or back answers false. The caller closes the dialog.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GHLPGoodsFilterDlg : ContentPage
    {
        /// <summary>
        /// Index of the range option among the radio options; it is the only option that uses the
        /// bounds.
        /// </summary>
        private const int RANGE = 3;

        private GHLPGoodsFilterModel _model;
        private EventHandler<bool> _onClose;

        public GHLPGoodsFilterDlg(EventHandler<bool> onClose)
        {
            _onClose = onClose;
            _model = new GHLPGoodsFilterModel();
            _model.PropertyChanged += OnModelChanged;
            InitializeComponent();
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BindingContext = _model;

            decimal? valueFrom, valueTo;
            UserSettings.GHLP.GetGoodsFilter(out valueFrom, out valueTo);
            // Bounds are written with the invariant culture, so a stored 1.5 shows as "1.5"
            // whatever the device's locale.
            FromEB.Text = valueFrom?.ToString(CultureInfo.InvariantCulture) ?? string.Empty;
            ToEB.Text = valueTo?.ToString(CultureInfo.InvariantCulture) ?? string.Empty;
            // Set here directly, since OnModelChanged only reacts to changes made after the
            // subscription above.
            RangeLayout.IsVisible = _model.SelectedIndex == RANGE;
        }

        private void OnModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedIndex")
                RangeLayout.IsVisible = _model.SelectedIndex == RANGE;
        }

        /// <summary>An empty bound is no bound; a text that is no number is refused.</summary>
        private bool GetBound(EditBox edit, out decimal? value)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(edit.Text))
                return true;
            // The text is trimmed first, so " 7 " is read as 7.
            if (!ServiceFunc.TryParseDecimal(edit.Text.Trim(), out decimal bound))
                return false;
            value = bound;
            return true;
        }

        private void OnOK(object sender, EventArgs e)
        {
            decimal? valueFrom = null, valueTo = null;
            // Bounds are parsed only for the range option, and if From fails, To is not parsed at
            // all. For any other option both bounds are stored as null.
            if (_model.SelectedIndex == RANGE && (!GetBound(FromEB, out valueFrom) || !GetBound(ToEB, out valueTo)))
            {
                MessageBox.Show("Неверно задана граница диапазона остатка", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Example: the range option with From "5" and an empty To stores 3, 5 and null.
            UserSettings.GHLP.SetGoodsFilter(_model.SelectedIndex, valueFrom, valueTo);
            // The dialog stays open; closing it is left to the handler.
            _onClose(this, true);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            _onClose(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            _onClose(this, false);
            return true;
        }
    }
}
