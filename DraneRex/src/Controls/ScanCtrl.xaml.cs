/*
 * Provides a scan panel with a barcode entry, a quantity entry and quantity labels, all driven by
 * a process model. SetModel stores the model and lays the panel out. FIllData copies the scanned
 * values in and switches the model to its filled state. ShowHideItems then sizes, enables and
 * shows fields according to that state. The log and quantity-input methods fill and validate the
 * same fields directly, and the appearance hooks track visibility to decide focus.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Droid;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;

namespace DraneRex.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ScanCtrl : ContentView
	{
		/// <summary>
		/// Set only by SetModel; while it is null, FIllData does nothing and ShowHideItems only
		/// sizes the two entries.
		/// </summary>
		PROCProcModel _model;

		public string ScaningQtyTxt
		{
			get { return ScanningEB.Text.Trim(); }
			set { ScanningEB.Text = value; }
		}

		public string BarCodeTxt
		{
			get { return BarCodeEB.Text.Trim(); }
			set { BarCodeEB.Text = value; }
		}

		public string AllQtyTxt
		{
			get { return QtyLB.Text.Trim(); }
			set { QtyLB.Text = value; }
		}

		public event System.EventHandler BarcodeChanged;
		public event System.EventHandler QuantityChanged;
		/// <summary>
		/// Starts true, is cleared by OnAppearing and set again by OnDisappearing; ShowHideItems
		/// focuses the barcode entry only while it is false.
		/// </summary>
		public bool IsHided = true;

		public ScanCtrl()
		{
			InitializeComponent();
			ScanningEB.EntryCtrl.Keyboard = Keyboard.Numeric;
			this.SizeChanged += OnSizeChanged;
		}

		/// <summary>
		/// Width is zero before the first layout pass, so layout waits until the stack has a real
		/// width.
		/// </summary>
		private void OnSizeChanged(object sender, System.EventArgs e)
		{
			if (MainStack.Width > 0)
			{
				ShowHideItems();				
			}
		}

		/// <summary>
		/// Stores the model, binds it, sets the quantity entry's initial enabled state from the
		/// model and lays the panel out.
		/// </summary>
		public void SetModel(PROCProcModel model)
		{
			_model = model;
			this.BindingContext = _model;
			ScanningEB.IsEnabled = _model.IsCanChangeQuantity;
			ShowHideItems();			
		}
				
		void OnBarcodeChanged(System.EventArgs e)
		{
			BarcodeChanged?.Invoke(this, e);
		}

		/// <summary>
		/// Raises BarcodeChanged only once the text holds a line break, so a partly typed code does
		/// not fire it; plain Enter goes through OnEnterPressed instead.
		/// </summary>
		void OnBarcode(object sender, System.EventArgs e)
		{
			if (BarCodeEB.Text.Contains("\n"))
			{
				OnBarcodeChanged(e);
			}
		}

		void OnQuantityChanged(System.EventArgs e)
		{
			QuantityChanged?.Invoke(this, e);
		}

		void OnEnterPressed(object sender, System.EventArgs e)
		{
			OnBarcodeChanged(e);
		}

		public void FIllData()
		{
			// With no model set, the call is ignored.
			if (_model != null)
			{
				if (_model.IsArticleEmpty)
				{
					ServiceFunc.PlayError();
				}
				BarCodeEB.Text = _model.BarCodeEBText;
				ScanningEB.Text = _model.ScanningEBQty.ToString();

				// Quantity stays editable only if the model allows changes and the item is neither
				// weighed nor alcohol; a marked item also needs IsOSU, or both marking switches to
				// permit it, e.g. a marked non-move item with IsMark on is locked.
				ScanningEB.IsEnabled = _model.IsCanChangeQuantity && !_model.IsWeight && ((!_model.IsMarked || ((!MainActivity.Instance.IsMark || _model.IsMove) && (!MainActivity.Instance.IsMarkMoving || !_model.IsMove) || _model.IsOSU))
				                       && !_model.IsAlcohol);

				ScanningEB.StartAnimation();

				// ShowHideItems reads this flag to switch from barcode-only input to the
				// barcode-plus-quantity layout.
				if (!string.IsNullOrEmpty(_model.BarCodeEBText) || !string.IsNullOrEmpty(_model.Article) || _model.IsMarked)
				{
					_model.IsFillScanPage = true;
				}

				if (MainActivity.Instance.IsHardwareKeys && ScanningEB.IsEnabled)
				{
					ScanningEB.Focus();
				}
			}
		}

		public void ShowHideItems()
		{
			if (_model != null)
			{
				// Unfilled state clears both entries and gives the barcode entry the full width.
				if (!_model.IsFillScanPage)
				{
					BarCodeEB.Text = string.Empty;
					ScanningEB.Text = string.Empty;
					if (MainStack.Width > 0)
					{
						BarCodeEB.WidthRequest = MainStack.Width;
					}
				}
				else
				{
					if (MainStack.Width > 0)
					{
						// For a stack width of 400, the quantity entry gets 120 and the barcode
						// entry 400 - 120 + 10 = 290.
						ScanningEB.WidthRequest = MainStack.Width * 0.3;
						BarCodeEB.WidthRequest = MainStack.Width - ScanningEB.WidthRequest + 10;
					}
				}

				// A filled page locks the barcode so only the quantity can change.
				BarCodeEB.IsEnabled = !_model.IsFillScanPage;
				if (BarCodeEB.IsEnabled && MainActivity.Instance.IsHardwareKeys && !IsHided && !MainActivity.Instance.IsScanCamera)
				{ BarCodeEB.Focus(); }

				ScanningLB.IsVisible = _model.IsFillScanPage;
				ScanningEB.IsVisible = _model.IsFillScanPage;
				QtyLayout.IsVisible = _model.IsFillScanPage;

				BarcodeLB.Text = _model.BarcodeLBText;
				QtyInPackLB.Text = _model.QtyInPackLBText;
				QtyLB.Text = _model.QtyLBText;
			}
			else
			{
				if (MainStack.Width > 0)
				{
					ScanningEB.WidthRequest = MainStack.Width * 0.3;
					BarCodeEB.WidthRequest = MainStack.Width - ScanningEB.WidthRequest + 10;
				}
			}
		}

		/// <summary>
		/// Fills a log row in read-only barcode mode; for quantityBC 6 and quantityRead 3 the total
		/// shows 18.
		/// </summary>
		public void SetDataLog(string barcode, decimal quantityBC, decimal quantityRead, bool isQtyEnable, string barcodeLB)
		{
			BarCodeEB.Text = barcode;
			BarCodeEB.IsEnabled = false;

			QtyInPackLB.Text = quantityBC.ToQuantityStr();
			ScanningEB.Text = quantityRead.ToString();
			ScanningEB.IsEnabled = isQtyEnable;
			BarcodeLB.Text = barcodeLB;

			AllQtyTxt = (quantityRead * quantityBC).ToQuantityStr();
		}

		public bool GetQtyScanLog(out int qty)
		{
			// Starts at -1 so empty text fails the positive check below.
			qty = -1;
			if (!string.IsNullOrEmpty(ScanningEB.Text.Trim()))
			{
				ServiceFunc.TryParseInt(ScanningEB.Text.Trim(), out qty);
			}
			if (qty <= 0)
			{
				MessageBox.Show(string.Format(" Ошибка изменения данных товара в журнале!\n\rКоличество упаковок/единиц должно быть целым положительным числом!"), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Заполняет данные для события ввода количества
		/// </summary>
		public void SetDataInputQty(Smt_Barcode barcode)
		{
			BarCodeEB.Text = barcode.Barcode;
			// Weighed barcodes show a pack quantity of 1 and swap the two label captions.
			QtyInPackLB.Text = barcode.IsWeight == true ? "1" : barcode.Quantity.ToString();
			ScanningLB.Text = barcode.IsWeight == true ? "Кол. в уп.:" : "Кол.уп./ ед.:";
			QtyPackLB.Text = barcode.IsWeight == true ? "Кол. уп.:" : "Кол.в уп.:";
			BarCodeEB.IsEnabled = false;

			if (MainActivity.Instance.IsHardwareKeys && ScanningEB.IsEnabled)
			{
				ScanningEB.Focus();
			}
		}

		/// <summary>
		/// Проверяет данные вида сохранения выбранного товара в журнал
		/// </summary>
		/// <param name="qty">Выходной параметр - введенное количество</param>
		public bool GetDataInputQty(Smt_Barcode barcode, out decimal qty)
		{
			// Weighed items accept a decimal and others only a whole number; "2.5" passes for a
			// weighed item but fails int.TryParse otherwise, and both parse with the current
			// culture.
			qty = 0;
			if (string.IsNullOrEmpty(ScaningQtyTxt))
			{
				MessageBox.Show(string.Format("Введите количество {0}", ScanningLB.Text), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			if (barcode.IsWeight)
			{
				if (!decimal.TryParse(ScaningQtyTxt, out qty))
				{
					MessageBox.Show(string.Format(" Ошибка добавления товара в журнал!\n\r Введите количество товара!"), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}

				if (qty <= 0)
				{
					MessageBox.Show(string.Format(" Ошибка добавления товара в журнал!\n\r Введите количество товара > 0!"), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			else
			{
				if (!int.TryParse(ScaningQtyTxt, out var qt))
				{
					MessageBox.Show(string.Format(" Ошибка добавления товара в журнал!\n\r Введите количество товара целое число!"), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}

				if (qt <= 0)
				{
					MessageBox.Show(string.Format(" Ошибка добавления товара в журнал!\n\r Введите количество товара целое число > 0!"), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				qty = qt;
			}
			return true;
		}
						
		public void OnAppearing()
		{
			// Focus goes to quantity when the page is filled and quantity is editable. Otherwise
			// it goes to the barcode, unless the virtual keyboard or camera scanning is in use.
			// With no model it goes to quantity.
			IsHided = false;
			if(MainActivity.Instance.IsHardwareKeys)
			{
				if (_model != null)
				{
					if (_model.IsFillScanPage && ScanningEB.IsEnabled)
					{
						ScanningEB.Focus();
					}
					else
					{
						if(!MainActivity.Instance.IsVirtKeyboard && !MainActivity.Instance.IsScanCamera)
						{
							BarCodeEB.Focus();
						}					
					}
				}
				else
				{
					ScanningEB.Focus();
				}
			}
		}

		public void OnDisappearing()
		{
			IsHided = true;
			// Marks the panel hidden so later ShowHideItems calls do not steal focus.
			BarCodeEB.HideKeyboard();
		}
	}
}
