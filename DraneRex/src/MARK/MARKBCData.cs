/*
 * Builds one marking log row in Current from a scanned or entered excise or tobacco mark and
 * product barcode, then passes the row to the process model. OnScan reads the mark and EAN from
 * lastBCs and checks the mark through IsValidBarcode and CheckMark. It then resolves the article
 * through CheckArticlePart and СheckEANBarcode and finishes with AddLogRow. Each step reports
 * through an EventHandler<bool> callback and returns right after, because message boxes, the
 * quantity dialog, the document picker and server replies answer later. In by-document mode,
 * CheckByDoc and the quantity check in AddLogRow hold the row against the document before it is
 * logged.
 */
using System;
using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Scanner;
using DraneRex.Dialogs;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace DraneRex.MARK
{
	/// <summary>
	/// Данные из штрихкода марки и параметры подсчета
	/// </summary>
	public class MARKBCData : PROCBCData
	{
		/// <summary>
		/// Process model that supplies the log, the barcode recognizer, the document checks and the
		/// parent dialog; set once in the constructor.
		/// </summary>
		private MARKProcModel _model;
		/// <summary>
		/// Both fields are refilled from lastBCs at the start of every OnScan; _lastMark also names
		/// the mark in the missing-EAN messages.
		/// </summary>
		private string _lastEAN;
		private string _lastMark;

		private MARKModel MARKModel => _model.MARKModel;
		/// <summary>
		/// Row under construction: every check writes into it, and AddLogRow empties it after
		/// logging.
		/// </summary>
		public MARKLogRow Current => CurData as MARKLogRow;

		public MARKLogRow Previose => PrevData as MARKLogRow;
		private bool IsByDoc => MARKModel.ProcData.IsByDoc;
		/// <summary>
		/// These pick the document wording in AddLogRow and CheckByDoc: WE gives the
		/// supplier-invoice text, UI overrides it with the УПД text, and any other type gives the
		/// transfer-invoice text.
		/// </summary>
		private bool IsByDocWE => MARKModel.ProcData.DocType == "WE";
		private bool IsByDocIW => MARKModel.ProcData.DocType == "IW";
		private bool IsByDocUI => MARKModel.ProcData.DocType == "UI";
		public bool[] AdditionalTypesWeightBC => MainModel.AdditionalTypesWeightBC;

		/// <summary>
		/// Both rows start as MARKLogRow, so the casts in Current and Previose succeed from the
		/// first scan.
		/// </summary>
		public MARKBCData(MARKProcModel model): base(model)
		{
			_model = model;
			PrevData = new MARKLogRow();
			CurData = new MARKLogRow();
			_lastEAN = string.Empty;
			_lastMark = string.Empty;
		}

		/// <summary>
		/// Accepts only the seven mark types; Invalid and Doc codes get their own messages, and any
		/// other type is described through GetBarcodeData. isMark only changes the wording, and
		/// every call here passes false. The message does not block, so callers report false
		/// through their own callback.
		/// </summary>
		private bool IsValidBarcode(bool isMark, string barCode, out SMBarcodeType typeBC)
		{
			typeBC = ClassifyBarcode(barCode);

			if (typeBC == SMBarcodeType.Invalid)
			{
				MessageBox.Show($"Неизвестный тип {(isMark ? "марки" : "штрихкода")} «{barCode}»", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			if (typeBC == SMBarcodeType.Doc)
			{
				MessageBox.Show($"{(isMark ? "Марка" : "Штрихкод")} «{barCode}» является штрихкодом документа Супермага", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

			if (typeBC != SMBarcodeType.EgaisPdf417 && typeBC != SMBarcodeType.EgaisMarkCode && typeBC != SMBarcodeType.EgaisBox &&
				typeBC != SMBarcodeType.EgaisMarkSer && typeBC != SMBarcodeType.TobaccoItem && typeBC != SMBarcodeType.GS1 && typeBC != SMBarcodeType.TobaccoBlock)
			{
				MessageBox.Show($"Штрихкод «{barCode}» {GetBarcodeData(barCode, typeBC)} не является кодом марки", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Обработка сканирования кода марки и кода товара алко и не алко продукции
		/// </summary>
		/// <param name="bCode"></param>
		public void OnScan(string bCode, bool isManual, string[] lastBCs, bool isAutoIdent, bool isIdentifyAsPiece, EventHandler<bool> OnGetBcData)
		{
			// Slot 0 holds the mark and slot 1 the EAN; a null or short array gives empty strings,
			// so the recursive call below, which passes null, clears both.
			_lastMark = (lastBCs != null && lastBCs.Length > 0) ? lastBCs[0] : string.Empty;
			_lastEAN = (lastBCs != null && lastBCs.Length > 1) ? lastBCs[1] : string.Empty;

			// Manual mode takes the mark and the EAN from lastBCs; bCode is not read on this path.
			if (isManual)
			{
				if (string.IsNullOrEmpty(_lastMark))
				{
					MessageBox.Show("Введите код марки", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand,
						(object sndr1, DialogResult ev1) =>
						{
							OnGetBcData.Invoke(null, false);
						}
					);
					return;
				}

				SMBarcodeType bType;
				if (!IsValidBarcode(false, _lastMark, out bType))
				{
					OnGetBcData.Invoke(null, false);
					return;
				}

				// An EAN is needed when the mark is one of the EGAIS types in IsMarkNeedEan or
				// when the current row has no article yet.
				bool isMarkNeedEan = IsMarkNeedEan(_lastMark) || string.IsNullOrEmpty(Current.Article);

				// A mark that differs from the one in Current is only checked and written into
				// Current, with article lookup forced. Logging happens on a later call, when the
				// same mark is entered again and reaches one of the branches below.
				if (Current.Mark != _lastMark)
				{
					CheckMark(_lastMark, true, isAutoIdent, isIdentifyAsPiece, OnGetBcData);
				}
				else if (isMarkNeedEan)
				{
					if (string.IsNullOrEmpty(_lastEAN))
					{
						MessageBox.Show($"Не введен штрихкод товара для марки \"{_lastMark}\"", "Внимание!",
							MessageBoxButtons.OK, MessageBoxIcon.Hand,
							(object sndr1, DialogResult ev1) =>
							{
								OnGetBcData.Invoke(null, false);
							}
						);
						return;
					}

					// The manual flag goes in as isUnknown, so the quantity may be asked for in a
					// dialog; the row is logged only if the lookup left a barcode in Current.
					CheckEAN(_lastEAN, isManual, isAutoIdent, isIdentifyAsPiece,
						(object sndr2, bool ev2) =>
						{
							if(!string.IsNullOrEmpty(Current.Barcode))
							{
								AddLogRow(OnGetBcData);
							}
							else
								OnGetBcData.Invoke(null, ev2);
						}
					);
				}
				else
				{
					AddLogRow(OnGetBcData);
				}
				return;
			}

			// In scan mode the previous mark is still pending: it is finished first, either by
			// taking this scan as its EAN or by logging the row, and only once the row is logged or
			// refused is the scan handled as a new mark.
			if (!string.IsNullOrEmpty(_lastMark))
			{
				// A pending mark that still needs an EAN takes this scan as its EAN, with
				// isUnknown true, and the row stays in Current for a later scan.
				if (Current.IsNeedEAN && string.IsNullOrEmpty(_lastEAN))
				{
					CheckEAN(bCode, true, isAutoIdent, isIdentifyAsPiece, OnGetBcData);
					return;
				}

				// Passing null for lastBCs empties _lastMark, so the repeated call goes straight
				// to CheckMark and cannot loop back here.
				AddLogRow((object sndr1, bool ev1) => OnScan(bCode, false, null, isAutoIdent, isIdentifyAsPiece, OnGetBcData));
				return;
			}

			// With isCheckArticlePart false, EGAIS marks skip article lookup and wait for an EAN
			// scan; tobacco and GS1 marks are looked up at once.
			CheckMark(bCode, false, isAutoIdent, isIdentifyAsPiece,
				(object sndr2, bool ev2) =>
				{
					if (!ev2)
					{
						OnGetBcData.Invoke(null, false);
						return;
					}

					// A mark whose lookup left QuantityBarcode at 0 counts as one unit, while a
					// quantity already found, such as 10 from a barcode record, stays 10; each
					// scan counts as one reading.
					Current.QuantityBarcode = Current.QuantityBarcode == decimal.Zero ? decimal.One : Current.QuantityBarcode;
					Current.QuantityReading = decimal.One;

					OnGetBcData.Invoke(null, true);
				}
			);

		}

		// Проверка марки
		private void CheckMark(string mark, bool isCheckArticlePart, bool isAutoIdent, bool isIdentifyAsPiece, EventHandler<bool> OnCheckData)
		{
			// An empty mark fails at once and shows no message.
			if (string.IsNullOrEmpty(mark))
			{
				OnCheckData.Invoke(null, false);
				return;
			}

			SMBarcodeType markType = SMBarcodeType.Invalid;
			if (!IsValidBarcode(false, mark, out markType))
			{
				OnCheckData.Invoke(null, false);
				return;
			}

			bool isMarkNeedEan = IsMarkNeedEan(mark);

			// IsMarkAlreadyPersist shows its own message, so the duplicate is refused here without
			// another message.
			if (IsMarkAlreadyPersist(markType, mark))
			{
				OnCheckData.Invoke(null, false);
				return;
			}

			// Получим данные о марке
			Current.Mark = mark;
			Current.DataMark = GetBarcodeData(mark, markType);
			Current.TypeBC = markType;
			// In by-document mode IsNeedEAN is cleared; otherwise it is set for EGAIS marks or
			// when Current has no article yet.
			if (IsByDoc)
			{
				Current.IsNeedEAN = false;
			}
			else
			{
				Current.IsNeedEAN = isMarkNeedEan || string.IsNullOrEmpty(Current.Article);
			}

			// Article lookup from the mark itself runs when the caller asks for it or when the
			// mark is not an EGAIS type; otherwise only the document check runs.
			if (isCheckArticlePart || !isMarkNeedEan)
			{
				// Проверка по штрихкоду
				CheckArticlePart(mark, markType, isMarkNeedEan, isAutoIdent, isIdentifyAsPiece,
					(object sndr1, bool ev1) => {
						// After the lookup, IsNeedEAN depends only on whether an article was
						// found, replacing the value set above even in by-document mode.
						Current.IsNeedEAN = string.IsNullOrEmpty(Current.Article);
						if (ev1)
						{
							CheckByDoc(mark,
								(object sndr, bool ev2) => {
									OnCheckData.Invoke(null, ev2);
								}
							);
						}
						else
						{
							OnCheckData.Invoke(null, ev1);
					}}
				);
			}
			else
			{ 
				CheckByDoc(mark,
					(object sndr, bool ev2) => {
						OnCheckData.Invoke(null, ev2);
					}
				);
			}
		}

		// Проверка EAN кода
		private void CheckEAN(string EAN, bool isUnknown, bool isAutoIdent, bool isIdentifyAsPiece, EventHandler<bool> OnCheckEAN)
		{
			// A mark code scanned where a product barcode was expected is refused with the message
			// for the pending mark.
			var eanType = ClassifyBarcode(EAN);
			if (eanType == SMBarcodeType.EgaisPdf417 || eanType == SMBarcodeType.EgaisMarkCode || eanType == SMBarcodeType.EgaisBox ||
				eanType == SMBarcodeType.EgaisMarkSer || eanType == SMBarcodeType.TobaccoItem || eanType == SMBarcodeType.GS1 ||
				eanType == SMBarcodeType.TobaccoBlock)
			{
				MessageBox.Show($"Не введен штрихкод товара для марки \"{_lastMark}\"", "Внимание!",
					MessageBoxButtons.OK, MessageBoxIcon.Hand,
					(object sndr1, DialogResult ev1) =>
					{
						OnCheckEAN.Invoke(null, false);
					}
				);
				return;
			}

			// Если маркировка по штрихкоду товара
			CheckArticlePart(EAN, eanType, isUnknown, isAutoIdent, isIdentifyAsPiece,
				(object sndr2, bool ev2) =>
				{
					// The barcode is stored only on success, and manual OnScan uses a non-empty
					// Current.Barcode to decide whether to log.
					if (ev2)
						Current.Barcode = EAN;
					OnCheckEAN.Invoke(null, ev2);
				}
			);
		}

		// Проверка марки на необходимость прикладания штрихкода
		private bool IsMarkNeedEan(string mark)
		{
			// Only the four EGAIS types need a separate product barcode. Tobacco and GS1 marks
			// return false; GetBarcodeData reads an EAN out of those marks.
			SMBarcodeType markTyp = ClassifyBarcode(mark);

			if (markTyp == SMBarcodeType.EgaisBox || markTyp == SMBarcodeType.EgaisMarkSer || 
				markTyp == SMBarcodeType.EgaisPdf417 || markTyp == SMBarcodeType.EgaisMarkCode)
			{
				return true;
			}

			return false;
		}

		// Проверка марки на наличие в уже отсканированном журнале
		private bool IsMarkAlreadyPersist(SMBarcodeType type, string barCode)
		{
			// The message is shown here, so callers only pass on false.
			bool isPersist = FindMarkCode(barCode);

			if (isPersist)
			{
				MessageBox.Show($"Введённый штрихкод марки \"{barCode}\" уже присутствует в журнале!", 
					"Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return isPersist;
		}

		/// <summary>
		/// Обработка сканирования полного штрихкода алко и не алко продукции
		/// </summary>
		/// <param name="fullBarcode"></param>
		private void CheckArticlePart(string fullBarcode, SMBarcodeType bType, bool isUnknown, bool isAutoIdent, bool isIdentifyAsPiece, EventHandler<bool> OnGetBcData)
		{
			// The recognizer's article key serves both to find an earlier log row and to look up
			// barcode data.
			string barcodeCard = GetArticleKeyBC(fullBarcode);
			// Auto-identification copies the article from an earlier log row with the same key and
			// skips the database, the server and the quantity dialog. For a weight barcode, the
			// copied quantity is replaced by the weight encoded in the barcode.
			if (isAutoIdent)
			{
				MARKLogRow scannedRow = _model.GetRowFromLog(barcodeCard);
				if (scannedRow != null && !string.IsNullOrEmpty(scannedRow.Article))
				{
					Current.Article = scannedRow.Article;
					Current.SubArticle = scannedRow.SubArticle;
					Current.ShortName = scannedRow.ShortName;
					Current.QuantityReading = decimal.One;
					Current.QuantityBarcode = scannedRow.QuantityBarcode;
					if (bType == SMBarcodeType.Weight || bType == SMBarcodeType.WeightUser)
						Current.QuantityBarcode = GetWeightQuantityBC(fullBarcode);
					Current.Barcode = barcodeCard;

					OnGetBcData.Invoke(null, true);
					return;
				}
			}

			СheckEANBarcode(fullBarcode, barcodeCard,
					(object sndr1, bool ev1) =>	{
						if (ev1)
						{
							// For manual entry or an EAN after a mark, the quantity is 1 when the
							// item is identified as a piece; otherwise it is asked for in a
							// dialog.
							if (isUnknown)
							{
								if (isIdentifyAsPiece)
								{
									Current.QuantityBarcode = 1;
								}
								else
								{
									// Only one quantity dialog can be open at a time; if one
									// already exists, the lookup reports false.
									if (_model.ParentDlgEx.InputQuantityDlg == null)
									{
										_model.ParentDlgEx.InputQuantityDlg = new InputQuantityDlg(MARKModel.MainModel, barcodeCard,
											Current, -1M,
											(object sndr, decimal qty) => {
												Current.QuantityBarcode = qty;
												_model.ParentDlgEx.Navigation.PopModalAsync();
												_model.ParentDlgEx.InputQuantityDlg = null;
												// A quantity of 0 or less counts as failure.
												OnGetBcData.Invoke(null, Current.QuantityBarcode > decimal.Zero);
											}
										);
										_model.ParentDlgEx.Navigation.PushModalAsync(_model.ParentDlgEx.InputQuantityDlg);
										// The dialog's answer goes on: going on now would log the mark before its quantity, and again after it.
										return;
									}
									else
									{
										OnGetBcData.Invoke(null, false);
										return;
									}
								}
							}
							else
							{
								// For a scanned weight barcode, the quantity is taken from the
								// barcode; other types keep the quantity the lookup set.
								if (bType == SMBarcodeType.Weight || bType == SMBarcodeType.WeightUser)
								{
									Current.QuantityBarcode = GetWeightQuantityBC(fullBarcode);
								}
							}
						}
						OnGetBcData.Invoke(null, ev1);
				});
		}

		private void СheckEANBarcode(string sMark, string sBarcode, EventHandler<bool> OnGetBcData)
		{
			// Lookup order is the local barcode data, then the document picker in by-document
			// mode, then the remembered unknowns, then the server.
			SmtBarCodeData scannedBC = MainModel.GetBCDataDB(sBarcode);

			if (scannedBC == null)
			{
				// In by-document mode an unknown barcode is resolved by choosing an article from
				// the document. If the choice returns no article, the mark data in Current is
				// cleared and the result is false.
				if (IsByDoc)
				{
					_model.ScanPage.SelectAricleDoc(sMark,
						(sndr, res) =>
						{
							if (!string.IsNullOrEmpty(res.Item1))
							{
								Current.Article = res.Item1;
								Current.ShortName = res.Item2;
								Current.QuantityBarcode = res.Item3;
								Current.QuantityReading = decimal.One;
								Current.IsNeedEAN = false;
							}
							else
							{
								Current.Mark = string.Empty;
								Current.DataMark = string.Empty;
								Current.TypeBC = SMBarcodeType.Invalid;
								Current.IsNeedEAN = false;
							}

							OnGetBcData.Invoke(null, !string.IsNullOrEmpty(res.Item1));
						}
					);
					return;
				}

				// A barcode already remembered as unknown is not sent to the server again. A
				// remembered entry counts as success even without an article, but then the error
				// sound plays.
				SmUnknownArticle unknownItem = MARKModel.Unknowns.Find(sBarcode);
				if (unknownItem != null)
				{
					Current.Article = unknownItem.Article;
					Current.SubArticle = unknownItem.SubArticle;
					Current.ShortName = unknownItem.ShortName;
					Current.QuantityBarcode = unknownItem.Quantity;
					Current.QuantityReading = decimal.One;

					if (string.IsNullOrEmpty(unknownItem.Article))
						ServiceFunc.PlayError();

					OnGetBcData.Invoke(null, true);
					return;
				}

				// Получим артикул по штрихкоду с сервера
				MainModel.GetArticleByBarcodeSRV(sBarcode, MARKModel.BO, true, (sndr, res) =>
				{
					// A usable reply needs the card record in slot 0 and the barcode record in
					// slot 1.
					if (res != null && res.Length > 1 && res[0] != null && res[1] != null)
					{
						SmtCardRecord fcr = res[0] as SmtCardRecord;
						SmtBarCodeRecord1 fbr = res[1] as SmtBarCodeRecord1;

						Current.Article = fbr.Article;
						Current.SubArticle = fbr.SubArticle;
						Current.ShortName = fcr.ShortName;
						Current.IsWeight = fcr.IsWeight;
						Current.QuantityReading = decimal.One;
						// A barcode record without a quantity counts as one unit.
						if (fbr.Quantity != null)
							Current.QuantityBarcode = Convert.ToDecimal(fbr.Quantity);
						else Current.QuantityBarcode = decimal.One;

						// A reply with no article is remembered as unknown and refused, so the
						// same barcode is answered from Unknowns next time.
						if (string.IsNullOrEmpty(fbr.Article))
						{
							
							MARKModel.Unknowns.Add(new SmUnknownArticle(Current.Barcode, Current.Article, Current.SubArticle, Current.QuantityBarcode, Current.ShortName));
							ServiceFunc.PlayError();

							OnGetBcData.Invoke(this, false);
							return;
						}

						// For weight goods, the result comes from TryAddQty called with zero
						// quantity.
						if (Current.IsWeight)
						{
							TryAddQty(sBarcode, decimal.Zero, true, false, (d, result) => {
								OnGetBcData.Invoke(this, result);
							});
							return;
						}

						OnGetBcData.Invoke(this, true);
						return;
					}
					else
					{
						// Any other reply, whether null, too short or with a null record, clears
						// the article data, remembers the barcode and fails.
						Current.Article = string.Empty;
						Current.SubArticle = string.Empty;
						Current.ShortName = string.Empty;
						MARKModel.Unknowns.Add(new SmUnknownArticle(Current.Barcode));
						ServiceFunc.PlayError();
						OnGetBcData.Invoke(this, false);
					}
				});
			}
			else
			{
				Current.Article = scannedBC.Article;
				Current.QuantityBarcode = scannedBC.Quantity;
				Current.QuantityReading = decimal.One;
				Current.SubArticle = scannedBC.SubArticle;
				Current.ShortName = scannedBC.ShortName;

				OnGetBcData.Invoke(this, true);
			}
		}

		// Добавить запись журнала
		private void AddLogRow(EventHandler<bool> OnTryAddData)
		{
			// When the recognizer yields a key for the mark, that key replaces any barcode already
			// in Current.
			string barcodeCard = GetArticleKeyBC(Current.Mark);
			if (!string.IsNullOrEmpty(barcodeCard))
			{
				Current.Barcode = barcodeCard;
			}

			// In by-document mode the mark must be valid, fit the document quantity, not be logged
			// already, and be in the document or confirmed by the user.
			if (IsByDoc)
			{
				string docName = IsByDocWE ? "в накладной поставщика" : "в накладной на перемещение";
				if(IsByDocUI)
				{
					docName = "в УПД";
				}

				SMBarcodeType typeBC = SMBarcodeType.Invalid;
				if (!IsValidBarcode(false, Current.Mark, out typeBC))
				{
					OnTryAddData.Invoke(null, false);
					return;
				}

				// Example: the document has 10 of the article and the log already has 9. A row
				// with quantity 2 gives 11, which is more than 10, so it is refused; a row with
				// quantity 1 gives 10 and passes.
				_model.DBGetQtyArticles(Current.Article, out decimal qtyArt, out decimal qtyLog);
				if (qtyLog + Current.QuantityBarcode > qtyArt)
				{
					MessageBox.Show($"Количество артикула \"{Current.Article}\" {docName} {qtyArt}, меньше суммарного количества в процессе {qtyLog + Current.QuantityBarcode}.", "Внимание!",
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					OnTryAddData.Invoke(null, false);
					return;
				}

				// The duplicate check runs again at logging time, against the log as it is now.
				if(IsMarkAlreadyPersist(typeBC, Current.Mark))
				{
					OnTryAddData.Invoke(null, false);
					return;
				}

				CheckByDoc(Current.Mark,
					(object sndr, bool ev2) => {
						if (ev2)
						{
							_model.AddLogRow(Current);
							// Emptying Current after logging means the next mark starts from a
							// blank row.
							Current.Empty();
							OnTryAddData.Invoke(null, true);
						}
						else
						{
							OnTryAddData.Invoke(null, false);
						}
}					);
				return;
			}

			// Outside by-document mode, logging always reports success.
			_model.AddLogRow(Current);
			Current.Empty();
			OnTryAddData.Invoke(null, true);
		}

		// Проверка марки, алко продукция
		private bool FindMarkCode(string barcode)
		{
			return _model.IsMarkAlredyPersist(barcode);
		}

		#region Barcode parsing methods
		/// <summary>
		/// Classification depends on the model's weight prefixes and extra weight types, so the
		/// same string can classify differently under other settings.
		/// </summary>
		public SMBarcodeType ClassifyBarcode(string barcode)
		{
			return _model.BarcodeRecognizer.ClassifyBarcode(barcode, _model.BarcodeWeigthPrefixs, _model.AdditionalTypesWeightBC);
		}

		public string GetArticleKeyBC(string barcode)
		{
			return _model.BarcodeRecognizer.GetArticleKey(barcode, _model.BarcodeWeigthPrefixs, _model.AdditionalTypesWeightBC);
		}

		public decimal GetWeightQuantityBC(string barcode)
		{
			return _model.BarcodeRecognizer.GetWeightQuantity(barcode);
		}

		public DateTime GetShelfLifeBC(string barcode)
		{
			return _model.BarcodeRecognizer.GetShelfLife(barcode);
		}

		public DateTime GetTobaccoItemKey(string barcode)
		{
			return _model.BarcodeRecognizer.GetShelfLife(barcode);
		}

		public string GetPartyBC(string barcode)
		{
			return _model.BarcodeRecognizer.GetParty(barcode);
		}

		public string GetTobaccoSerialBC(string barcode)
		{
			return _model.BarcodeRecognizer.GetTobaccoSerial(barcode);
		}

		public decimal GetTobaccoMrpBC(string barcode)
		{
			return _model.BarcodeRecognizer.GetTobaccoMrp(barcode);
		}

		public string GetBarcodeData(string fullBarcode)
		{
			return GetBarcodeData(fullBarcode, ClassifyBarcode(fullBarcode));
		}

		/// <summary>
		/// Text that describes a code, used in the rejection message of IsValidBarcode and stored
		/// as DataMark in CheckMark.
		/// </summary>
		public string GetBarcodeData(string sBarcode, SMBarcodeType bType)
		{
			switch (bType)
			{
				case SMBarcodeType.Weight:
				case SMBarcodeType.WeightUser:
					BarcodeRecognizer br = new BarcodeRecognizer();
					decimal weightQuantity = br.GetWeightQuantity(sBarcode);
					return string.Format("Весовой штрихкод товара c количеством {0}", weightQuantity);
				case SMBarcodeType.EgaisMarkSer: //Контрольный идентификационный знак (штрихкод серии и номера марки), PDF417
					return "Штрихкод серии и номера алкогольной акцизной марки";
				case SMBarcodeType.EgaisPdf417: //Штрихкод старой алкогольной акцизной марки, PDF417
					return string.Format("Штрихкод старой (до 2019 г.) алкогольной акцизной марки с кодом продукции ЕГАИС {0}. Длина 68 символов", BarcodeRecognizer.GetAlcCodePdf417(sBarcode));
				case SMBarcodeType.EgaisMarkCode: //Маркировочный код, Data Matrix
					return "Штрихкод новой (с 2019 г.) алкогольной акцизной марки с номером и серией марки ЕГАИС.  Длина 150 символов";
				case SMBarcodeType.ShelfLife:
				case SMBarcodeType.ShelfLifeParty:
				{
					string shelfLifeData = "Штрихкод товара со сроком годности " + GetShelfLifeBC(sBarcode).ToString("dd.MM.yyyy");
					if (bType == SMBarcodeType.ShelfLifeParty)
						shelfLifeData += $" № партии: {GetPartyBC(sBarcode)}";
					return shelfLifeData;
				}
				case SMBarcodeType.TobaccoItem:
				{
					return $"Штрихкод пачки табака сер.№ {GetTobaccoSerialBC(sBarcode)}. МРЦ {GetTobaccoMrpBC(sBarcode)}. EAN {GetArticleKeyBC(sBarcode)}";
				}
				case SMBarcodeType.TobaccoBlock:
				case SMBarcodeType.GS1:
				{
					return $"Штрихкод марки сер.№ {GetTobaccoSerialBC(sBarcode)}. EAN {GetArticleKeyBC(sBarcode)}";
				}

				case SMBarcodeType.EgaisBox:
				{
					return $"Штрихкод упаковки алкоголя";
				}
				// Any other type, including a plain product barcode.
				default:
					return "Штрихкод товара";
			}
		}
		#endregion

		#region Проверка марки по документу документу

		/// <summary>
		/// Outside by-document mode every mark passes. A mark missing from the document passes
		/// silently when Current has no article or IsOSU holds for it; otherwise the user is asked,
		/// and only Yes passes.
		/// </summary>
		private void CheckByDoc(string markCode, System.EventHandler<bool> OnCheckData)
		{
			if(!IsByDoc)
			{
				OnCheckData.Invoke(this, true);
				return;
			}

			if (_model.IsMarkInDoc(markCode) == false)
			{
				if (!string.IsNullOrEmpty(Current.Article) && !_model.MainModel.IsOSU(Current.Article))
				{
					string docName = IsByDocWE ? "в накладной поставщика" : "в накладной на перемещение";
					if (IsByDocUI)
					{
						docName = "в УПД";
					}

					DraneRex.Dialogs.MessageBox.Show($"Товар с маркой \"{markCode}\" отсутствует {docName}, добавить марку в журнал?", "Внимание!",
						DraneRex.Dialogs.MessageBoxButtons.YesNo, DraneRex.Dialogs.MessageBoxIcon.Question,
						(object sndr, DraneRex.Dialogs.DialogResult ev) =>
						{
							OnCheckData.Invoke(this, ev == DialogResult.Yes);
						}
					);
					return;
				}
				else
				{
					OnCheckData.Invoke(this, true);
					return;
				}
			}
			OnCheckData.Invoke(this, true);
		}
		#endregion
	}
}
