#if __MOBILE__
using Xamarin.Forms.Xaml;
#endif
using DraneRex.Controls;
using System;
using System.Runtime.InteropServices.ComTypes;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.MARK
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MARKLogRowDlg : ContentPage
	{
        private MARKProcPageLog _parent;
        private MARKProcModel _model;
        private MARKLogRow _current;
        private EventHandler<bool> _onOkHandler;

        public MARKLogRowDlg(MARKProcPageLog parent, MARKProcModel model, MARKLogRow current, EventHandler<bool> onOkHandler)
		{
            this._model = model;
            this._parent = parent;
            this._current = current;
            this._onOkHandler = onOkHandler;

            var procData = this._model.MARKModel.ProcData;



			InitializeComponent();

            BarcodeMARKEB.Text = current.Mark;
			ArticleLB.Text = current.Title;
			// Дополнительная информация из марки
            var markData = new MARKBCData(_model);
		    DataLB.Text = markData.GetBarcodeData(current.Mark);

		    if(string.IsNullOrEmpty(current.Article)) {
                InfoLayout.BackgroundColor = Color.Orange;
                DataLayout.BackgroundColor = Color.Orange;
			}
            else {
				InfoLayout.BackgroundColor = BaseControl.BtDisableColor;
                DataLayout.BackgroundColor = BaseControl.BtDisableColor;
			}

            this.SizeChanged += OnSizeChanged;
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            if (this.MainStack.Width > 0)
            {
                this.BarcodeMARKEB.HeightRequest = 0.25 * this.MainStack.Height;
            }
        }

        #region Ok-Cancel

        private void OnCancel()
		{
            if(this._onOkHandler != null)
			{
                this._onOkHandler(null, false);
                this._onOkHandler = null;
			}
		}

		#endregion

		protected override bool OnBackButtonPressed()
		{
			OnCancel();
			return true;
		}

	}
}
