/*
 * Turns one scanned code into the current DISC log row and keeps the row before it as the previous
 * one. OnScan first asks MainModel to resolve the code to a barcode. A repeat of the previous
 * barcode only raises the count and reports at once. A new barcode is looked up in this order: the
 * local barcode data, the DISCModel unknowns list, the server request, and the local data again
 * with the extra flag. Each new-barcode path ends in TryAddQty, which gets OnGetBcData.
 * AddIdentifiedArticle and AddUnknownArticle are the shared endings.
 */
using DraneRex.Objects;
using System;

namespace DraneRex.DISC
{
	public class DISCBCData : PROCBCData
	{
		#region Instance

		/// <summary>
		/// Typed reference to the model, used for GetDiscArticles and to reach DISCModel.
		/// </summary>
		private DISCProcModel _model;

		/// <summary>
		/// Null when the model's DISCModel is not a DISCModel; the Unknowns and BO accesses below
		/// need it to be one.
		/// </summary>
		private DISCModel DISCModel { get { return _model.DISCModel as DISCModel; } }

		public DISCLogRow Current { get { return CurData as DISCLogRow; } }

		public DISCLogRow Previose { get { return PrevData as DISCLogRow; } }

		public DISCBCData(DISCProcModel model) : base(model)
		{
			_model = model;
			// Both rows start empty so the first OnScan can call Current.Copy() on a real row.
			PrevData = new DISCLogRow();
			CurData = new DISCLogRow();
		}

		#endregion

		#region Scan

		public void OnScan(
			string bCode,
			int qtyScan,
			string reason,
			string descArticle,
			EventHandler<bool> OnGetBcData)
		{
			decimal quantity;
			DateTime modified;
			string barcode;

			bool isWeight = IsWeight(bCode);

			// The previous row is a copy of the current one, except that QuantityReading is
			// replaced by qtyScan, the caller's count for that row.
			PrevData = Current.Copy();
			PrevData.QuantityReading = qtyScan;

			CurData.Empty();

			// Repeat scan: the resolved barcode equals the previous row's barcode. Example:
			// qtyScan 4 on a piece item gives a current row with QuantityReading 5. That row goes
			// straight to OnGetBcData without TryAddQty, and it has no LastChangePrice because
			// Copy does not carry it.
			if (PrevData.Barcode == (barcode = MainModel.GetArticleByBarcode(bCode, out quantity, out modified)))
			{
				CurData = Previose.Copy();
				CurData.IsWeight = isWeight;

				if (isWeight)
					SetCurWeightQtyBC (quantity);
				else
					(CurData as DISCLogRow).QuantityReading++;

				OnGetBcData(this, true);
				return;
			}

			CurData.Barcode = barcode;
			CurData.IsWeight = isWeight;

			if (isWeight)
			{
				SetCurWeightQtyBC(quantity);
				CurData.QuantityReading = 1;
			}
			else
			{
				CurData.QuantityReading = 1;
				CurData.QuantityBarcode = 1;
			}

			SmtBarCodeData bdata;

			// Null means the barcode is not in the local barcode data; otherwise
			// AddIdentifiedArticle fills the row from that data.
			if ((bdata = MainModel.GetBCDataDB(barcode)) == null)
			{
				SmUnknownArticle ud;

				// A barcode registered by AddUnknownArticle on an earlier scan is found here, so
				// it gets its stored article and quantity without another server request.
				if ((ud = DISCModel.Unknowns.Find(barcode)) != null)
				{
					CurData.Article = ud.Article;
					CurData.SubArticle = ud.SubArticle;
					CurData.ShortName = ud.ShortName;
					(Current as DISCLogRow).LastChangePrice = null;

					if (!isWeight)
						CurData.QuantityBarcode = ud.Quantity;

					TryAddQty(bCode, 1, false, false, OnGetBcData);
				}
				else
				{
					// The rest of the row is filled inside this callback, so callers should take
					// the result from OnGetBcData rather than read Current right after OnScan.
					MainModel.GetArticleByBarcodeSRV(
						barcode,
						(DISCModel as DISCModel).BO,
						true,
						(object sndr, object[] res) =>
						{
							// A server hit needs at least three results with both the card and the
							// barcode record present; otherwise the local data is searched again
							// with the extra flag.
							if (res != null && res.Length > 2 && res[0] != null && res[1] != null)
							{
								SmtCardRecord1 card = res[0] as SmtCardRecord1;
								SmtBarCodeRecord1 brec = null;

								if (res[1] != null)
								{
									brec = res[1] as SmtBarCodeRecord1;
									if (!string.IsNullOrEmpty(brec.Article))
									{
										CurData.Article = brec.Article;
										CurData.SubArticle = brec.SubArticle;

										if (!isWeight)
											CurData.QuantityBarcode = brec == null || !brec.Quantity.HasValue? 1 : Convert.ToDecimal(brec.Quantity);
									}
									else brec = null;
								}

								// With no usable barcode record, the card's article is used with a
								// pack quantity of 1.
								if (brec == null)
								{
									CurData.Article = card.Article;
									CurData.QuantityBarcode = 1;
								}

								// Если не найден, ищем в локальном справочнике
								if (string.IsNullOrEmpty(CurData.Article))
								{
									if ((bdata = MainModel.GetBCDataDB(barcode, true)) == null)
										AddUnknownArticle(bCode, OnGetBcData);
									else
										AddIdentifiedArticle(bCode, barcode, isWeight, quantity, bdata, OnGetBcData);
									return;
								}

								CurData.MasurementId = Convert.ToInt32(card.MeasurementId);
								(Current as DISCLogRow).DiscArticles = _model.GetDiscArticles(CurData.Article);
								(Current as DISCLogRow).IsRefilDiscArticles = true;

								if (!isWeight)
									CurData.QuantityBarcode = brec == null || !brec.Quantity.HasValue? 1 : Convert.ToDecimal(brec.Quantity);

								CurData.ShortName = card.ShortName;
								CurData.Price = card.Price;

								if (res.Length > 5 && res[5] != null)
								{
									SmtPriceDateSet pdate = res[5] as SmtPriceDateSet;
									(Current as DISCLogRow).LastChangePrice = pdate.Date;
								}
								else
									(Current as DISCLogRow).LastChangePrice = null;

								// Quantity passed to TryAddQty: the barcode record's Quantity, or
								// 1 when no record was used or it has no quantity.
								decimal q = 1;

								if (brec != null && !string.IsNullOrEmpty(brec.Article))
									q = brec.Quantity == null ? 1 : Convert.ToDecimal(brec.Quantity);

								CheckInputArticleWeight();
								TryAddQty(bCode, q, false, false, OnGetBcData);
							}
							else
							{
								// Если не найден, ищем в локальном справочнике
								if ((bdata = MainModel.GetBCDataDB(barcode, true)) == null)
									AddUnknownArticle(bCode, OnGetBcData);
								else
									AddIdentifiedArticle(bCode, barcode, isWeight, quantity, bdata, OnGetBcData);
							}
						});
				}
			}
			else
				AddIdentifiedArticle(bCode, barcode, isWeight, quantity, bdata, OnGetBcData); 
		}

		/// <summary>
		/// Fills the current row from a local barcode record, including its price date and disc
		/// articles, then adds bdata.Quantity. For weight items the barcode quantity comes from the
		/// scanned weight instead.
		/// </summary>
		private void AddIdentifiedArticle(
			string bCode,
			string barcode,
			bool isWeight,
			decimal quantity,
			SmtBarCodeData bdata,
			EventHandler<bool> OnGetBcData)
		{
			(Current as DISCLogRow).DiscArticles = _model.GetDiscArticles(bdata.Article);
			(Current as DISCLogRow).IsRefilDiscArticles = true;

			CurData.Article = bdata.Article;
			CurData.SubArticle = bdata.SubArticle;
			CurData.ShortName = bdata.ShortName;
			CurData.Price = bdata.Price;
			CurData.MasurementId = Convert.ToInt32(bdata.MasurementId);
			CurData.QuantityReading = 1;
			(Current as DISCLogRow).LastChangePrice = MainModel.GetLastPriceDate(bdata.Article);

			if (isWeight)
				SetCurWeightQtyBC(quantity);
			else
				CurData.QuantityBarcode = bdata.Quantity;

			TryAddQty(bCode, bdata.Quantity, false, false, OnGetBcData);
		}

		/// <summary>
		/// Clears the article fields and registers the barcode in Unknowns, so the next scan of the
		/// same barcode takes the unknowns branch. It then adds a quantity of 1.
		/// </summary>
		private void AddUnknownArticle(string bCode, EventHandler<bool> OnGetBcData)
		{
			CurData.Article = string.Empty;
			CurData.SubArticle = string.Empty;
			CurData.QuantityBarcode = 1;
			CurData.Price = 0;
			CurData.ShortName = string.Empty;
			(Current as DISCLogRow).LastChangePrice = null;
			DISCModel.Unknowns.Add(new SmUnknownArticle(CurData.Barcode));
			TryAddQty(bCode, 1, false, false, OnGetBcData);
		}

		#endregion
	}
}
