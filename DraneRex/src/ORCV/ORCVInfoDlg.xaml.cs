/*
 * Shows a summary for a receiving job and lets the user edit the supplier document details. The
 * constructor totals quantities from the spec rows, then shows one of three layouts: an order list
 * for multi-order jobs, a supply-document list when one exists, or editable supplier-document
 * fields. OK validates the sum, writes the fields to ProcData and the model, and closes through
 * the parent. The Enter-key handler is attached while the dialog is visible.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Android.Views;
using DraneRex.Controls;
using DraneRex.Droid;
using Xamarin.Forms.Xaml;
using DraneRex.Core;
using DraneRex.Dialogs;


namespace DraneRex.ORCV
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ORCVInfoDlg
	{
		/// <summary>
		/// Gives access to the parent dialog's spec page and model, and is the only way this dialog
		/// closes itself.
		/// </summary>
		private ORCVProcPageEnd _parent;

		public ORCVInfoDlg(ORCVProcPageEnd parent)
		{
			_parent = parent;
			InitializeComponent();

			// The spec is reloaded before SpecRows is read so the totals below reflect current
			// data.
			if (_parent.ParentDlg.IsNeedReloadSpec) {
				_parent.ParentDlg.SpecPage.ReloadSpec();
			}

			QtyArtLB.Text = SpecRows.Count().ToString();
			decimal QtyDoc = 0;
			decimal QtyPack = 0;
			decimal QtyReceived = 0;
			decimal QtyNotReceived = 0;
			decimal QtyReal = 0;
			// Scanned quantity counts as real for IsNotPacking rows and as packed for the others;
			// not-received is counted only for IsNotPacking rows. For example, Quantity 10,
			// QuantityScan 4 and QuantityReceived 3 give 3 not received.
			foreach (var row in SpecRows) {
				QtyDoc += row.Quantity;
				if (row.IsNotPacking) {
					QtyReal += row.QuantityScan;
				}
				else {
					QtyPack += row.QuantityScan;
				}
				QtyReceived += row.QuantityReceived;
				if (row.IsNotPacking) {
					QtyNotReceived += row.Quantity - row.QuantityScan - row.QuantityReceived;
				}
			}
			QtyDocLB.Text = QtyDoc.ToString();
			QtyRealLB.Text = QtyReal.ToString();
			QtyReceivedLB.Text = QtyReceived.ToString();
			QtyNotReceivedLB.Text = QtyNotReceived.ToString();
			QtyPackLB.Text = QtyPack.ToString();

			if (ProcData.IsMultiOR) {
				lbOrders.Text = "Заказов: " + ProcData.CountOR.ToString();
				lbOrders.IsVisible = true;
				stackDocWE.IsVisible = false;
				ORCVList.IsVisible = true;
				ORCVList.SetDocList(ProcData.Orders);
				lbDocsSupply.IsVisible = false;
				DocsStackList.IsVisible = false;
			}
			else {
				lbOrders.IsVisible = false;
				ORCVList.IsVisible = false;
				if (ProcData.DocsSupply != null && ProcData.DocsSupply.Count > 0) {
					lbDocsSupply.IsVisible = true;
					DocsStackList.IsVisible = true;
					stackDocWE.IsVisible = false;
					DocRowsView.SeparatorColor = BaseControl.BackGroundColor;
					DocsStackList.BackgroundColor = BaseControl.BtDisableColor;
					DocRowsView.HasUnevenRows = false;
					DocRowsView.RowHeight = Convert.ToInt32(BaseControl.TextHeight * 4);
					DocRowsView.ItemsSource = ProcData.DocsSupply;
				}
				else {
					stackDocWE.IsVisible = true;
					if (ProcData.DocWEUIType == "UI") {
						TypeWEUIEB.Text = "Документ поставщика (УПД):";
					} else if (ProcData.DocWEUIType == "WE") {
						TypeWEUIEB.Text = "Документ поставщика (накладная):";
					} else {
						TypeWEUIEB.Text = "Документ поставщика:";
					}

					NumEB.Text = ProcData.DocSupplID;
					CreateDate.Date = ProcData.DocCreateDate;
					// A sum of zero or less, including the -1 stored when no sum was entered, is
					// shown as an empty field.
					SumEB.Text = ProcData.DocSum > 0 ? ProcData.DocSum.ToString() : string.Empty;
					SuppInvEB.Text = ProcData.SupplierInvoice;

					// ReSharper disable once RedundantBoolCompare
					bool? isEnabled = (ProcData.IsChangeDoc == true && ProcData.IsEnded == false);
					NumEB.IsEnabled = isEnabled ?? false;
					CreateDate.IsEnabled = isEnabled ?? false;
					SumEB.IsEnabled = isEnabled ?? false;
					SuppInvEB.IsEnabled = isEnabled ?? false;
					lbDocsSupply.IsVisible = false;
					DocsStackList.IsVisible = false;
				}
			}
		}

		private ObservableCollection<ORCVSpecRow> SpecRows => _parent.ParentDlg.SpecPage.SpecRows;
		private Smt_ORCVJob ProcData => _parent.ParentDlg.ORCVProcModel.ORCVModel.ProcData;
		BaseControl BaseControl => MainActivity.BaseControl;


		void OnOK(object sender, EventArgs e)
		{
			OnOK();
		}

		private void OnOK()
		{
			string DocSupplID = NumEB.Text.Trim();
			DateTime CreateDateVar = CreateDate.Date;
			string SupplierInvoice = SuppInvEB.Text.Trim();

			// -1 marks "no sum" and is kept when the sum field is empty.
			decimal DocSumVar =- 1;

			string v = SumEB.Text.Trim();
			if (String.IsNullOrEmpty(v)) {
				ProcData.DocSum =- 1;
			}
			else {
				// Text that cannot be parsed, or a value of zero or less, shows a warning and
				// returns early, leaving ProcData unchanged and the dialog open.
				if (!ServiceFunc.TryParseDecimal(v, false, false, out DocSumVar) || DocSumVar <= 0) {
					MessageBox.Show("Cумма по документу поставщика должна быть неотрицательным вещественным числом.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}

			ProcData.DocSupplID = DocSupplID;
			ProcData.SupplierInvoice = SupplierInvoice;
			ProcData.DocCreateDate = CreateDateVar;
			ProcData.DocSum = DocSumVar;

			// Passes the same values just stored locally to the model, keyed by the job GUID.
			_parent.ParentDlg.ORCVProcModel.SetWEData(ProcData.GUID, DocSupplID, CreateDateVar, DocSumVar, SupplierInvoice);

			_parent.CloseInfoDlg();
		}



		/// <summary>
		/// Back closes the dialog without saving; returning true consumes the press.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			_parent.CloseInfoDlg();
			return true;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			if (MainActivity.Instance.IsHardwareKeys) {
				btOK.Focus();
			}

			// The handler is removed in OnDisappearing, so key presses reach it only while the
			// dialog is shown.
			MainActivity.Instance._KeyDownHandler += OnKeyDown;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			MainActivity.Instance._KeyDownHandler -= OnKeyDown;
		}

		public void OnKeyDown(object sender, Keycode keyCode)
		{
			// On hardware-key devices, Enter does the same as the OK button.
			if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys) {
				OnOK();
			}
		}
	}
}
