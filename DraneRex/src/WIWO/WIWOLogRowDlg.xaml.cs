/*
 * Edits one scan log row in a dialog page. The constructor fills the controls from the row, the
 * job and the model, and decides whether the quantity may be changed. OK reads the edited
 * quantity, comment and fitness date and saves any change through the model; if the row is still
 * in the parent's LogRows, it copies the changes onto the row and flags the spec for reloading.
 * The page is closed through the parent's CloseLogRowDlg, and while it is visible it listens to
 * the activity's key events.
 */
using DraneRex.Controls;
using DraneRex.Objects;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.WIWO
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WIWOLogRowDlg : ContentPage
	{
		WIWOProcPageLog _parent;
		WIWOProcModel _model;
		WIWOLogRow _current;

		public WIWOLogRowDlg(WIWOProcModel model, WIWOLogRow current)
		{
			_model = model;
			_parent = (WIWOProcPageLog)_model.LogPageDlg;
			_current = current;
			Smt_WIWOJob job = _model.WIWOModel.ProcData;
			InitializeComponent();
			
			bool isW = _model.WIWOModel.MainModel.IsWeight(_current.Barcode, true);
			string code = _current.IsByPK ? _current.DocPKBC : _current.Barcode;
			// Quantity is editable only for rows not taken by PK, while the job is open, the model
			// allows changes, and the barcode is not a weight barcode.
			bool isActive = !_current.IsByPK && !job.IsEnded && _model.WIWOModel.IsCanChangeQuantity && !isW;
			// A row that already carries a mark or an alcohol mark is always locked, even if the
			// checks above allowed editing.
			if(_current.IsMarked && !string.IsNullOrEmpty(_current.Mark))
			{
				isActive = false;
			}
			if(_current.IsAlcohol && !string.IsNullOrEmpty(_current.AlcoMark))
			{
				isActive = false;
			}
            // The label reads as an article when the barcode matches the article, ignoring case
            // through ToUpper.
            string textBC = (_current.Barcode.ToUpper() == _current.Article.ToUpper()) ? "Артикул:" : "Штриховой код:";
            ScanControl.SetDataLog(code, _current.QuantityBarcode, _current.QuantityReading, isActive,textBC);

			ArticleLB.FormattedText = PROCProcModel.CreateLogArticleInfoText(_current, true, true, true);
			CommentEB.Text = _current.Comment;
			CommentEB.IsEnabled = !job.IsEnded;
			DateTimeLB.Text = _current.DateTimeOutStr;
			ArticleLB.BackgroundColor = string.IsNullOrEmpty(_current.Article) ? BaseControl.ErrorColor : BaseControl.BtDisableColor;
			DateTime dt;
			SumQtyLB.Text = _model.GetQtyScanned(_current.Barcode, _current.Article, _current.SubArticle, out dt).ToString();
			FitnessLB.Date = _current.TimeFitness;
			PriceLB.Text = _model.PriceLBText;
			// The comment area is shown only for rows with no article, the same case that gets the
			// error color above.
			CommentLayout.IsVisible = string.IsNullOrEmpty(_current.Article);
			if (_current.IsByPK)
			{
				CommentEB.IsEnabled = false;
			}
			ScanLayout.BackgroundColor = BaseControl.BtDisableColor;
		}

		void OnOK(object sender, EventArgs e)
		{
			OnOK();
		}
		void OnOK()
		{
			try
			{
				string comment = _current.Comment;
				bool isUpDate = false;
				decimal qtyReading = _current.QuantityReading;
				int res = -1;
				// An invalid quantity in the scan control leaves the dialog open and saves
				// nothing.
				if (!ScanControl.GetQtyScanLog(out res))
				{
					return;
				}
				qtyReading = res;
				comment = CommentEB.Text.Trim();
				// Any of the three changes leads to a single update call.
				if (_current.QuantityReading != qtyReading)
				{
					isUpDate = true;
				}
				if (comment != _current.Comment)
				{
					isUpDate = true;
				}
				if(FitnessLB.Date != _current.TimeFitness)
				{
					isUpDate = true;
				}
				DateTime dt = FitnessLB.Date;
				if (isUpDate)
				{
					_model.UpdateWIWOLogRow(_current.Barcode, _current.TimeScan, qtyReading, dt, comment);
					// Local fields change only while the row is still listed in the parent; Title
					// and QuantityReadingStr are cleared.
					if (_parent.LogRows.IndexOf(_current) >= 0)
					{
						_current.QuantityReading = qtyReading;
						_current.Comment = comment;
						_current.TimeFitness = dt;
						_current.Title = "";
						_current.QuantityReadingStr = "";
						_parent.ParentDlg.IsNeedReloadSpec = true;
					}
				}
			}
			catch (Exception ex)
			{
				// On an error the dialog stays open; the alert is not awaited.
				DisplayAlert("Ошибка", ex.Message, "OK");
				return;
			}
			_parent.CloseLogRowDlg();
		}

        protected override bool OnBackButtonPressed()
        {
            _parent.CloseLogRowDlg();
            // Returning true stops the default back navigation, so the parent closes the dialog
            // instead.
            return true;
        }

         protected override void OnAppearing()
        {
            base.OnAppearing();
            if (Droid.MainActivity.Instance.IsHardwareKeys)
            {
                btOK.Focus();
            }
            Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Without this removal, the handler added in OnAppearing would keep calling OnOK after
            // the page has gone.
            Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }       
        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            if (keyCode == Android.Views.Keycode.Enter)
            {
                // Enter acts as OK only on devices with hardware keys.
                if (Droid.MainActivity.Instance.IsHardwareKeys)
                {
                    OnOK();
                }
            }
        }
    }
}
