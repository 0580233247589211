/*
 * Handles one scanned code for the shipment process. OnScan snapshots the current row into
 * PrevData, resolves the code to a barcode, quantity and fitness date, and then takes one of
 * several routes: merging into the previous row when the same barcode repeats, a server check for
 * package codes, the local DB record, the stored Unknowns list, or a server lookup after the user
 * confirms. CurData and PrevData are shared across scans, and Current and Previose are typed views
 * of them. The outcome reaches the caller through OnGetBcData as a success flag and a message.
 */
using System;
using DraneRex.Dialogs;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Droid;

namespace DraneRex.ORSH
{
    public class ORSHBCData : PROCBCData
    {
        private ORSHProcModel _model;
		private ORSHModel ORSHModel { get { return _model.ORSHModel; } }
        /// <summary>
        /// Both views use an "as" cast, so they give null whenever the base slots hold another row
        /// type.
        /// </summary>
        public ORSHLogRow Current { get { return CurData as ORSHLogRow; } }
        public ORSHLogRow Previose { get { return PrevData as ORSHLogRow; } }
		public ORSHBCData(ORSHProcModel model) : base(model)
		{
			_model = model;
			// Filling both slots here keeps Current.Copy() in OnScan from dereferencing null on
			// the first scan.
			PrevData = new ORSHLogRow();
			CurData = new ORSHLogRow();
		}

		public void OnScan(string bCode, int qtyScan, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
			bool isWeight = IsWeight(bCode);
			// The snapshot of the current row takes the quantity read, as it is logged below.
			PrevData = (ORSHLogRow)Current.Copy();
			PrevData.QuantityReading = qtyScan;
			bool isMark, isAlco;
			// OnScanMarked can end processing and also reports whether the code is a mark and
			// whether it is alcohol.
			if (!OnScanMarked(bCode, out isMark, out isAlco, OnGetBcData))
				return;							   
			// The row is cleared only after the snapshot, so PrevData keeps the previous scan's
			// values.
			CurData.Empty();
			decimal bQty;
			DateTime fitnessDate;
			string barcode = MainModel.GetArticleByBarcode(bCode, out bQty, out fitnessDate);
			//если штрихкоды одинаковые (и прежний ещё не записан в журнал)
			if (_model.IsFillScanPage && PrevData.Barcode == barcode && (!PrevData.IsMarked || !MainActivity.Instance.IsMark) && !_model.ORSHModel.MainModel.IsWeight(PrevData.Barcode, true))
			{
				AddEqualPrevBC(bCode, barcode, isWeight, bQty, fitnessDate, isMark, isAlco, OnGetBcData);
				return;
			}
			// Any other scan first writes the previous row to the log, but only if it has a
			// barcode, is persistent and the scan page is filled.
			if (!string.IsNullOrEmpty(PrevData.Barcode))
				if (PrevData.IsPersist && _model.IsFillScanPage)
					_model.AddLogRow(Previose);
			// For a package code, CurData keeps only the fitness-free empty state and the server
			// decides the result.
			if (MainModel.IsBarcodePK(bCode))
			{
				GetAndCheckPKSRV1(_model.ParentDlg, ORSHModel.BO, bCode, ORSHModel.ProcData.GUID, "ORSH", OnGetBcData);
				return;
			}
			CurData.TimeFitness = fitnessDate;
			InitMainData(bCode, barcode, isWeight, bQty, isMark);
			var bData = _model.GetBCDataDB(barcode, true);
			// Lookup order is local DB, then the Unknowns list, then the server.
			if (bData == null)
			{
				var ua = ORSHModel.Unknowns.Find(barcode);
				if (ua != null)
					AddUnknownArticleData(ua, bCode, isWeight, isMark, isAlco, OnGetBcData);
				else
					GetArticleByBarcodeSRV(isMark, isAlco, bCode, barcode, isWeight, bQty, OnGetBcData);
			}
			else
				AddIdentifiedArticle(bCode, barcode, isWeight, bQty, bData, isMark, isAlco, OnGetBcData);
        }

		private void AddEqualPrevBC(string bCode, string barcode, bool isWeight, decimal quantity, DateTime fitnessDate, bool isMark, bool isAlco, EventHandler<Tuple<bool, string>> OnGetBcData)
		{
			// Copying the previous row carries its accumulated QuantityReading forward.
			CurData = (ORSHLogRow)Previose.Copy();
			CurData.TimeFitness = fitnessDate;
			CurData.IsWeight = isWeight;
			if (isWeight)
			{
				// For weight codes, each scan logs the previous row and the quantity comes from
				// the code. With MasurementId 0 it is scaled, for example 0.25 becomes 250.
				if (!string.IsNullOrEmpty(PrevData.Barcode))
					_model.AddLogRow(Previose);
				if (Current.MasurementId == 0)
					Current.QuantityBarcode = Math.Round(quantity * 1000);
				else
					Current.QuantityBarcode = quantity;
			}
			else
				Current.QuantityReading++;
			var bData = _model.GetBCDataDB(barcode, false);
			// A missing DB record adds a quantity of 0.
			var bQty = bData == null ? 0 : bData.Quantity;
			TryAddQty(bCode, bQty, isMark, isAlco, (sndr1, result)=> OnGetBcData(this, new Tuple<bool, string>(result, string.Empty)));
		}

		private void GetArticleByBarcodeSRV(bool isMark, bool isAlco, string bCode, string barcode, bool isWeight, decimal quantity, EventHandler<Tuple<bool, string>> OnGetBcData)
		{
			// When the version check fails, the user is not asked, and only the local DB decides
			// between known and unknown.
			if (!MainModel.IsValidZentemexVersion("1.47"))
			{
				var bData = _model.GetBCDataDB(barcode, true);
				if (bData == null)
					AddUnknownArticle(bCode, OnGetBcData);
				else
					AddIdentifiedArticle(bCode, barcode, isWeight, quantity, bData, isMark, isAlco, OnGetBcData);
				return;
			}
			MessageBox.Show(string.Format("Не найден товар со штрихкодом \"{0}\" в заказе \"{1}\".\nПроверить принадлежность штрихкода товару заказа на сервере? ", barcode, ORSHModel.ProcData.DocID),
				"Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
			{
				if (ev1 == DialogResult.Yes)
					MainModel.GetArticleByBarcodeSRV(barcode, ORSHModel.BO, false, (sndr, res) =>
					{
						bool handled = false;
						try
						{
							// A usable reply needs at least two non-null elements. A third
							// element, if present, gives CardType when AddArticleDataFromSRV
							// returns null.
							if (res != null && res.Length > 1 && res[0] != null && res[1] != null)
							{
								if (AddArticleDataFromSRV(res, isWeight) == null)
									if (res.Length > 2 && res[2] != null)
										CurData.CardType = Convert.ToInt32(res[2]);
								// Non-packing results go into Unknowns so a later scan of this
								// barcode is resolved at the Unknowns step without the server.
								if (CurData.CardType != Convert.ToInt32(SmtCardType.Packing))
									ORSHModel.Unknowns.Add(new SmUnknownArticle(CurData.Barcode, CurData.Article, CurData.SubArticle,
										CurData.QuantityBarcode, CurData.ShortName));
							}
							else
							{
								handled = true;
								var bData = _model.GetBCDataDB(barcode, true);
								if (bData == null)
									AddUnknownArticle(bCode, OnGetBcData);
								else
									AddIdentifiedArticle(bCode, barcode, isWeight, quantity, bData, isMark, isAlco, OnGetBcData);
							}
						}
						finally
						{
							// This also runs after a usable reply or an exception in the try
							// block. It adds the DB quantity, or 1 without a record.
							if (!handled)
							{
								var bData = _model.GetBCDataDB(barcode, true);
								var bQty = bData == null ? 1 : bData.Quantity;
								TryAddQty(bCode, bQty, isMark, isAlco, (sndr2, result) => 
								{ 
									if (isMark)
									{
										CurData.IsMarked = true;
										CurData.Mark = bCode;
									}
									OnGetBcData(this, new Tuple<bool, string>(result, string.Empty));
								});
							}
						}
					});
				else
					AddUnknownArticle(bCode, OnGetBcData);
			});
		}

		private void AddIdentifiedArticle(string bCode, 
			string barcode, bool isWeight, decimal quantity, SmtBarCodeDataORSH bdata, bool isMark, bool isAlco, EventHandler<Tuple<bool, string>> OnGetBcData)
		{
			Current.Article = bdata.Article;
			Current.SubArticle = bdata.SubArticle;
			Current.ShortName = bdata.ShortName;
			Current.QuantityBarcode = bdata.Quantity;
			Current.MasurementId = Convert.ToInt32(bdata.MasurementId);
			Current.CardType = bdata.DataType;
			CurData.IsMarked = bdata.IsMarked;
			CurData.IsOSU = bdata.IsOSU;
			// Every field above is set before TryAddQty, which uses the record's own quantity.
			TryAddQty(bCode, bdata.Quantity, isMark, isAlco, (sndr1, result) => OnGetBcData(this, new Tuple<bool, string>(result, string.Empty)));
		}
	}
}
