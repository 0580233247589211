/*
 * Turns scanner reads for alcohol products into journal rows. OnScan sorts each read into one of
 * these kinds: a product EAN, an alcohol mark or box code, or a DataMatrix code. It then merges
 * the read into the row being built in _curData. The lookups and checks are chained through
 * EventHandler<bool> callbacks, many of which fire only after a message box closes, and these
 * paths end by calling the caller's handler with true or false. An EAN is resolved to an article
 * through the order, the local database, the cache of unknown barcodes or the server. A mark is
 * checked for duplicates, matched against the article, optionally verified through the EGAIS UTM,
 * and counted against TTN and order quantities. Rows reach the journal only through TryAddLogRow,
 * after which both rows are cleared.
 */
using DraneRex.Core;
using DraneRex.Objects;
using System;
using System.Collections.Generic;

namespace DraneRex.ALCC
{
    /// <summary>
    /// State carries over from one OnScan call to the next: the row under construction stays in
    /// _curData until it is logged or emptied, so scans of one product arrive as separate calls.
    /// </summary>
    public class ALCCBCData
    {
        /// <summary>
        /// Snapshot of _curData copied just before a save attempt; AnalyseAlcMark reads its Article
        /// and Barcode to decide whether a mark fits the product scanned before it.
        /// </summary>
        private ALCCLogRow _prevData;
        /// <summary>
        /// Row filled by the current scan sequence; every check writes into it, it is handed to the
        /// model when a journal row is added, and Empty clears it afterwards.
        /// </summary>
        private ALCCLogRow _curData;
        private ALCCProcModel _model;

        /// <summary>
        /// Last EAN, mark and DataMatrix the caller saw, refreshed from lastBCs at the start of
        /// every OnScan; a missing entry becomes an empty string.
        /// </summary>
        private string _lastEAN;
        private string _lastMarkCode;
        private string _lastDataMatrix;

        // Член для работы методов
        private MainModel MainModel
        {
            // Reached through ALCCModel and used for the database and server barcode lookups when
            // the process is not order-based.
            get { return ALCCModel.MainModel; }
        }

        private ALCCModel ALCCModel
        {
            get { return _model.ALCCModel; }
        }

        // Свойства полей
        public ALCCLogRow Data { get { return _curData; } }

        /// <summary>
        /// Read on every check, so flags such as IsByOR, IsByTTN, IsInputQr and IsNotInputEAN are
        /// taken from whatever the model holds at that moment.
        /// </summary>
        public Smt_ALCCJob ProcData { get { return _model.ProcData; } }

        public bool IsEmpty
        {
            // True only when barcode, mark and QR fields are all null or empty; article and
            // quantity fields are not looked at.
            get { return string.IsNullOrEmpty(Data.Barcode) && string.IsNullOrEmpty(Data.CodePDF417) && string.IsNullOrEmpty(Data.QRCode); }
        }

        public ALCCBCData(ALCCProcModel model)
        {
            _model = model;

            _prevData = new ALCCLogRow();
            _curData = new ALCCLogRow();

            _lastEAN = string.Empty;
            _lastMarkCode = string.Empty;
            _lastDataMatrix = string.Empty;
        }

        private bool IsNeedDataMatrix(string pdf417)
        {
            // A DataMatrix read is required when the process asks for QR input and the mark is not
            // 150 characters long. For example, a 68-character mark with IsInputQr set needs one,
            // while a 150-character mark never does.
            return ProcData.IsInputQr && pdf417.Length != 150;
        }

        public void Empty()
        {
            // Clears both rows so the next scan starts from scratch; called after each successful
            // journal add and when the user agrees to discard incomplete data.
            _prevData.Empty();
            _curData.Empty();
        }

        /// <summary>Основная процедура обработки сканированного штрихкода</summary>
        public void OnScan(string sBarcode, Scanner.SMBarcodeType btype, bool isManual, string[] lastBCs, EventHandler<bool> onGetBcData)
        {
            // Entries of lastBCs are positional: index 0 is the EAN, 1 the mark, 2 the DataMatrix;
            // a null or shorter array leaves the missing ones empty.
            _lastEAN = lastBCs != null && lastBCs.Length > 0 ? lastBCs[0] : string.Empty;
            _lastMarkCode = lastBCs != null && lastBCs.Length > 1 ? lastBCs[1] : string.Empty;
            _lastDataMatrix = lastBCs != null && lastBCs.Length > 2 ? lastBCs[2] : string.Empty;

            string alcocode = string.Empty;
            Scanner.SMBarcodeType barType = Scanner.SMBarcodeType.Invalid;

            // Computed from the previous mark, not from the code just scanned, because a
            // DataMatrix always follows its mark.
            bool isNeedDM = IsNeedDataMatrix(_lastMarkCode);
            // The branches are tried in order: EAN, mark or box code, missing prerequisites for a
            // DataMatrix, DataMatrix, completing a pending mark, and finally an unrecognised
            // barcode.
            if (_model.IsCodeEAN(sBarcode, btype, true)) // EAN
            {
                // A manually entered EAN that differs from the current row only looks up the
                // product; nothing collected so far is saved.
                if (isManual && _curData.Barcode != sBarcode)
                {
                    СheckEANBarcode(sBarcode, onGetBcData);
                    return;
                }

                // A new EAN first tries to save the product collected so far, using the previous
                // mark and DataMatrix, and only then starts a new row with this EAN.
                TryAddToLog(sBarcode, _lastMarkCode, _lastDataMatrix, (sndr1, ev1) =>
                {
                    // попыталась записать данные алкогольной марки
                    if (!ev1 && !string.IsNullOrEmpty(_lastEAN) && !string.IsNullOrEmpty(_lastMarkCode))
                    {
                        // Failure is reported only when an EAN and a mark were both pending,
                        // meaning a real product could not be saved; when nothing was pending the
                        // failed save is ignored and the new EAN is looked up.
                        onGetBcData(null, false);
                        return;
                    }

                    if (isManual)
                    {
                        // For manual entry the save result ends the sequence and the new EAN is
                        // not looked up here.
                        onGetBcData(null, true);
                        return;
                    }

                    // Начальное состояние
                    СheckEANBarcode(sBarcode, onGetBcData);
                });
            }
            else if (_model.IsAlcoMarksCode(sBarcode, out alcocode, out barType))
            {
                // Mode in which each mark must follow the EAN of its product.
                if (!ProcData.IsNotInputEAN)
                {
                    if (string.IsNullOrEmpty(_lastEAN))
                    {
                        Dialogs.MessageBox.Show("Перед вводом кода алкогольной марки товара необходимо ввести его EAN код.", "Внимание!",
                            Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Hand, (sndr1, ev1) =>
                            {
                                onGetBcData(null, false);
                            });
                        return;
                    }

                    // The row may hold another product, for example after Empty or a manual EAN
                    // lookup, so the last EAN is looked up again before the mark is analysed
                    // against it.
                    if (_curData.Barcode != _lastEAN)
                    {
                        СheckEANBarcode(_lastEAN, (sndr, ev) =>
                        {
                            if (!ev)
                            {
                                onGetBcData(null, false);
                                return;
                            }

                            AnalyseAlcMark(sBarcode, alcocode, isManual, barType, onGetBcData);
                        });
                        return;
                    }

                    AnalyseAlcMark(sBarcode, alcocode, isManual, barType, onGetBcData);
                }
                else
                {
                    // Because && binds tighter than ||, this reads as (manual and a different
                    // mark) or no article yet; either way the mark is analysed and used to find
                    // the product instead of saving anything.
                    if (isManual && _curData.CodePDF417 != sBarcode || _curData.Article == String.Empty)
                    {
                        AnalyseAlcMarkWithoutEAN(sBarcode, alcocode, isManual, barType, onGetBcData);
                        return;
                    }

                    // Otherwise the pending product is saved with the previous mark and
                    // DataMatrix; if that succeeds and this scan is a different mark, the scan
                    // starts the next row.
                    TryAddToLogMark(_lastMarkCode, _lastDataMatrix, (sndr, ev) =>
                    {
                        if (ev && sBarcode != _lastMarkCode)
                        {
                            AnalyseAlcMarkWithoutEAN(sBarcode, alcocode, isManual, barType, onGetBcData);
                            return;
                        }
                        onGetBcData(sndr, ev);
                    });

                    return;
                }
            }
            else if (((!ProcData.IsNotInputEAN && string.IsNullOrEmpty(_lastEAN))
                     || string.IsNullOrEmpty(_lastMarkCode))
                     && isNeedDM)
            {
                // Reached when the scan is neither EAN nor mark, a DataMatrix is expected, and the
                // product before it is incomplete; when both EAN and mark are missing the EAN
                // message wins.
                if (!ProcData.IsNotInputEAN && string.IsNullOrEmpty(_lastEAN))
                {
                    Dialogs.MessageBox.Show("Перед вводом DataMatrix кода товара необходимо ввести его EAN код.", "Внимание!",
                        Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Hand, (sndr1, ev1) =>
                        {
                            onGetBcData(null, false);
                        });
                    return;
                }

                Dialogs.MessageBox.Show("Перед вводом DataMatrix кода товара необходимо ввести его код алкогольной марки.", "Внимание!",
                    Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Hand, (sndr1, ev1) =>
                    {
                        onGetBcData(null, false);
                    });
            }
            // если длина штрихкода = длине DataMatrix, тогда это DataMatrix
            else if (isNeedDM)
            {
                // Recognition reports the decoded DataMatrix through the callback; an empty result
                // rejects the scan.
                Scanner.BarcodeRecognizer.IsCodeDataMatrix(sBarcode, (sndr, ev) =>
                {
                    if (string.IsNullOrEmpty(ev))
                    {
                        onGetBcData(null, false);
                        return;
                    }

                    // The DataMatrix goes into the row before the pending mark is filled in; the
                    // mark type is derived from the last mark, though FillAlco re-derives it for
                    // manual entry.
                    _curData.QRCode = ev;

                    Scanner.BarcodeRecognizer.IsAlcohol(_lastMarkCode, out barType, null);

                    FillAlco(_lastMarkCode, isManual, barType, onGetBcData);
                });
            }
            else if (!string.IsNullOrEmpty(_lastMarkCode))
            {
                // No DataMatrix needed but a mark is pending: the scan is treated as completing
                // that mark, which FillAlco does only for manual entry.
                FillAlco(_lastMarkCode, isManual, barType, onGetBcData);
            }
            else
            {
                // Nothing matched and no mark is pending, so the read is reported as unrecognised.
                Dialogs.MessageBox.Show(string.Format("Штрихкод \"{0}\" не распознан", sBarcode), "Внимание!",
                    Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Hand, (sndr1, ev1) =>
                    {
                        onGetBcData(null, false);
                    });
            }
        }

        // Заполняет поля после сканирования штрихкода кода марки при ручном вводе
        private void FillAlco(string markCode, bool isManual, Scanner.SMBarcodeType btype, EventHandler<bool> OnFillAlco)
        {
            // Only manual entry fills anything; a scanned read ends with false immediately.
            if (isManual)
            {
                _curData.CodePDF417 = markCode;
                _curData.IsByOR = _model.ProcData.IsByOR;
                string alco = string.Empty;

                // AnalyseAlcMark re-parses the mark in manual mode, so the empty alco string and
                // the passed type are replaced by what IsAlcoMarksCode returns.
                AnalyseAlcMark(markCode, alco, isManual, btype, (sndr, ev) =>
                {
                    if (!ev)
                    {
                        OnFillAlco(null, false);
                        return;
                    }

                    try
                    {
                        // A 68-character mark also gets its alcohol code extracted from the PDF417
                        // contents; other lengths keep whatever AlcCode AnalyseAlcMark set.
                        if (markCode.Length == 68) // код марки
                        {
                            _curData.AlcCode = Scanner.BarcodeRecognizer.GetAlcCodePdf417(markCode);
                        }

                        OnFillAlco(null, true);
                    }
                    catch (Exception ex)
                    {
                        // Extraction errors are reported and turned into false rather than thrown
                        // out of the callback.
                        ErrorHandler.Report(ex);
                        OnFillAlco(null, false);
                    }
                });
            }
            else OnFillAlco(null, false);
        }

        // Попытка записи данных алкогольной марки или dataMatrix в журнал
        private void TryAddToLog(string barcode, string markCode, string qr, EventHandler<bool> OnTryAddData)
        {
            // Nothing can be saved without a pending EAN; the caller gets false at once.
            if (!string.IsNullOrEmpty(_lastEAN))
            {
                bool isAdd = true;
                string alcCode = string.Empty;

                // Mark and DataMatrix are written into the row before the snapshot, so _prevData
                // holds the product exactly as it will be checked.
                _curData.CodePDF417 = markCode;

                _curData.IsByOR = _model.ProcData.IsByOR;
                _curData.QRCode = qr;
                _prevData = _curData.Copy();

                // If the row was built for another EAN, the last EAN is looked up again, the mark
                // re-analysed and the whole method re-entered. CheckEANBarcode stores _lastEAN in
                // Barcode first, so the second pass does not come back here.
                if (_prevData.Barcode != _lastEAN)
                {
                    СheckEANBarcode(_lastEAN, (sndr, ev) =>
                    {
                        if (ev)
                        {
                            Scanner.SMBarcodeType btype;

                            Scanner.BarcodeRecognizer.IsAlcohol(markCode, out btype, null);

                            // With manual set to true, AnalyseAlcMark works out the alcohol code
                            // and type from the mark itself rather than from alcCode.
                            AnalyseAlcMark(markCode, alcCode, true, btype, (sndr1, ev1) =>
                            {
                                if (!ev1)
                                {
                                    OnTryAddData(null, false);
                                    isAdd = false;
                                    return;
                                }
                                TryAddToLog(barcode, markCode, qr, OnTryAddData);
                            });
                        }
                        else
                        {
                            OnTryAddData(null, false);
                            isAdd = false;
                        }
                    });
                    return;
                }

                // Не заполнено поле Код марки или QR-код
                // и есть нужда их ввести
                if (string.IsNullOrEmpty(markCode) ||
                    (string.IsNullOrEmpty(qr) && ProcData.IsInputQr && markCode.Length != 150))
                {
                    // This is the same test as IsNeedDataMatrix: the row is incomplete when the
                    // mark is missing, or when a DataMatrix is required and absent. The user
                    // chooses whether to discard the row, and either answer reports false with
                    // nothing logged.
                    Dialogs.MessageBox.Show("Не все данные товара со штрихкодом EAN \"" + _curData.Barcode + "\" заполнены. Очистить данные? " +
                        "Данные штрихкода \"" + _curData.Barcode + "\" " + "не будут добавлены в журнал.", "Внимание!", Dialogs.MessageBoxButtons.YesNo,
                        Dialogs.MessageBoxIcon.Question, (sndr1, ev1) =>
                        {
                            if (ev1 == Dialogs.DialogResult.Yes)
                            {
                                Empty();
                            }

                            OnTryAddData(null, false);
                        });
                    isAdd = false;
                }

                if (isAdd)
                {
                    // Complete rows go on to the document checks and the journal write.
                    TryAddLogRow(OnTryAddData);
                }
            }
            else OnTryAddData(null, false);
        }

        /// <summary>
        /// Save step for the mode without EAN. The row only needs an article, found earlier from
        /// the mark. Mark and DataMatrix are written and snapshotted as in TryAddToLog, without the
        /// EAN re-check or the completeness prompt.
        /// </summary>
        private void TryAddToLogMark(string markCode, string qr, EventHandler<bool> OnTryAddData)
        {
            if (!string.IsNullOrEmpty(_curData.Article))
            {
                _curData.CodePDF417 = markCode;
                _curData.IsByOR = _model.ProcData.IsByOR;
                _curData.QRCode = qr;
                _prevData = _curData.Copy();

                TryAddLogRow(OnTryAddData);
            }
            else OnTryAddData(null, false);
        }

        /// <summary>
        /// Final gate before the journal. It derives the code type from the stored mark and runs
        /// the TTN checks for TTN-based processes. It then re-runs the mark analysis in non-manual
        /// mode, repeating the duplicate, article-match and UTM checks. Finally it adds the row and
        /// clears both rows.
        /// </summary>
        private void TryAddLogRow(EventHandler<bool> OnTryAddLogRow)
        {
            try
            {
                Scanner.SMBarcodeType typeBC;
                Scanner.BarcodeRecognizer.IsAlcohol(_curData.CodePDF417, out typeBC, null);
                // For a PDF417 mark the alcohol code is taken from the mark itself, replacing any
                // value from the article lookup.
                if (typeBC == Scanner.SMBarcodeType.EgaisPdf417)
                {
                    _curData.AlcCode = Scanner.BarcodeRecognizer.GetAlcCodePdf417(_curData.CodePDF417);
                }

                if (ProcData.IsByTTN)
                {
                    CheckAlcoholByTTN(_curData.CodePDF417, typeBC, (sndr1, ev1) =>
                    {
                        if (ev1)
                        {
                            // A box adds its contents through AddLogRowByBox and skips the
                            // per-mark analysis.
                            if (typeBC == Scanner.SMBarcodeType.EgaisBox)
                            {
                                _model.AddLogRowByBox(_curData, _curData.CodePDF417);
                                Empty();
                                OnTryAddLogRow(null, true);
                                return;
                            }

                            AnalyseAlcMark(_curData.CodePDF417, _curData.AlcCode, false, typeBC, (sndr, ev) =>
                            {
                                if (ev)
                                {
                                    _model.AddLogRow(_curData);
                                    Empty();
                                    OnTryAddLogRow(null, true);
                                }
                                else OnTryAddLogRow(null, false);
                            });
                        }
                        else OnTryAddLogRow(null, false);
                    });
                }
                else
                {
                    AnalyseAlcMark(_curData.CodePDF417, _curData.AlcCode, false, typeBC, (sndr, ev) =>
                    {
                        if (ev)
                        {
                            _model.AddLogRow(_curData);
                            Empty();
                            OnTryAddLogRow(null, true);
                        }
                        else OnTryAddLogRow(null, false);
                    });
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown while the chain runs on this call's stack are reported and end
                // it with false.
                ErrorHandler.Report(ex);
                OnTryAddLogRow(null, false);
            }
        }

        /// <summary>
        /// Checks a mark or box against the TTN linked to the process and its already-logged
        /// quantities, then passes on to the order quantity check.
        /// </summary>
        private void CheckAlcoholByTTN(string markCode, Scanner.SMBarcodeType barType, EventHandler<bool> OnTryCheck)
        {
            if (barType == Scanner.SMBarcodeType.EgaisBox)
            {
                // Marks the TTN lists for this box; an empty list means the box is not in the TTN.
                var marks = ProcData.GetMarksByBoxNum(markCode);

                if (marks.Count == 0)
                {
                    Dialogs.MessageBox.Show(string.Format("Код упаковки \"{0}\" отсутствует в ТТН ЕГАИС.",
                        markCode), "Предупреждение!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                        {
                            OnTryCheck(null, false);
                        });
                    return;
                }

                // Compares how many marks of this box are already logged with how many the TTN
                // lists; for example, 6 listed and 6 logged rejects the box.
                if (_model.GetCounMarksByBoxNumLog(markCode) >= marks.Count)
                {
                    Dialogs.MessageBox.Show(string.Format("Все товары упаковки \"{0}\" уже добавлены в журнал.", markCode), "Предупреждение!",
                        Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation,
                        (sndr1, ev1) =>
                        {
                            OnTryCheck(null, false);
                        });
                    return;
                }

                CheckQuantityByDocs(markCode, barType, OnTryCheck);
                return;
            }

            // Looks the item up in the TTN by alcohol code and mark.
            Smt_SpecF2TTN smt = new Smt_SpecF2TTN()
            {
                AlcCode = _curData.AlcCode,
                MarkCode = markCode
            };

            var alcoCode = ProcData.GetAlcCode(smt);

            if (alcoCode != null)
            {
                int quantityPack; // партионный товар
                int quantityStockTake; // инвентаризация

                _model.GetQtyAlcCodeLog(alcoCode, out quantityPack, out quantityStockTake);
                // Logged units of this alcohol code, batch items plus stocktake items. For
                // example, quantity 6 with 4 + 2 already logged gives 6 <= 6, which rejects a
                // seventh.
                int currentQty = quantityPack + quantityStockTake;

                if (alcoCode.Quantity <= currentQty)
                {
                    Dialogs.MessageBox.Show(string.Format("Невозможно добавить алкокод \"{0}\", превышение количества {1} алкокода в ТТН ЕГАИС.",
                        _curData.AlcCode, alcoCode.Quantity), "Предупреждение!", Dialogs.MessageBoxButtons.OK,
                        Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                        {
                            OnTryCheck(null, false);
                        });
                    return;
                }

                // A mark not listed under the alcohol code can only be accepted as a batch unit
                // without its own listed mark.
                if (!alcoCode.IsContainMark(markCode))
                {
                    // When every unit of the TTN line has a listed mark, for example quantity 6
                    // with 6 marks, an unlisted mark cannot belong to it.
                    if (alcoCode.Quantity == alcoCode.Marks.Count && alcoCode.Marks.Count > 0)
                    {
                        string msgM = string.Format("Алкокод \"{0}\", с кодом марки \"{1}\", отсутствует в ТТН ЕГАИС.",
                            _curData.AlcCode, markCode);

                        if (string.IsNullOrEmpty(_curData.AlcCode))
                        {
                            msgM = string.Format("Код марки \"{0}\" отсутствует в ТТН ЕГАИС.", markCode);
                        }

                        Dialogs.MessageBox.Show(msgM, "Предупреждение!", Dialogs.MessageBoxButtons.OK,
                            Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                            {
                                OnTryCheck(null, false);
                            });
                        return;
                    }

                    // Units without listed marks number Quantity minus Marks.Count. For example,
                    // quantity 10 with 6 marks leaves 4, so with 4 batch units already logged the
                    // next is rejected.
                    if (quantityPack >= alcoCode.Quantity - alcoCode.Marks.Count)
                    {
                        Dialogs.MessageBox.Show(string.Format("Количество партионного товара с алкокодом \"{0}\" больше допустимого ({1}).",
                            _curData.AlcCode, alcoCode.Quantity - alcoCode.Marks.Count), "Предупреждение!", Dialogs.MessageBoxButtons.OK,
                            Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                            {
                                OnTryCheck(null, false);
                            });
                        return;
                    }
                }

                CheckQuantityByDocs(markCode, barType, OnTryCheck);
                return;
            }

            // When no TTN line is found, an empty mark is rejected without a message; otherwise
            // the message names the alcohol code, or the mark when the row has no alcohol code.
            if (string.IsNullOrEmpty(markCode)) { OnTryCheck(null, false); return; }

            string msg = string.Format("Алкокод \"{0}\" отсутствует в ТТН ЕГАИС", _curData.AlcCode);

            if (string.IsNullOrEmpty(_curData.AlcCode))
            {
                msg = string.Format("Код марки \"{0}\" отсутствует в ТТН ЕГАИС.", markCode);
            }

            Dialogs.MessageBox.Show(msg, "Предупреждение!",
                Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                {
                    OnTryCheck(null, false);
                });
        }

        /// <summary>
        /// Quantities are checked only for order-based processes; otherwise the result is true.
        /// </summary>
        private void CheckQuantityByDocs(string markCode, Scanner.SMBarcodeType barType, EventHandler<bool> OnTryCheck)
        {
            if (ProcData.IsByOR)
            {
                // Order data for the row's barcode and article, narrowed to the supplier invoice
                // when IsByWE is set; null means the product is not in the order.
                Smt_BarCodeDataALCC bc = _model.GetBCDataDB(_curData.Barcode, _curData.Article, ProcData.ORID, ProcData.IsByWE ? ProcData.WEID : string.Empty);

                if (bc == null)
                {
                    Dialogs.MessageBox.Show(string.Format("Товар отсутствует в заказе"), "Предупреждение!",
                        Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation,
                        (sndr1, ev1) =>
                        {
                            OnTryCheck(null, false);
                        });
                    return;
                }

                // Quantity still acceptable: ordered plus allowed deviation minus already
                // received; for example, 12 + 0 - 6 = 6.
                decimal tempAmount = (bc.QuantityOR + bc.QuantityDeviation - bc.QuantityReceived);
                _curData.QuantityLog = _model.GetCountArticleLog(_curData.Article);
                _curData.QuantityPack = decimal.One;

                // The scan adds one unit, or as many as the TTN lists for a box. For example, 5
                // logged plus a box of 2 gives 7, which exceeds 6 and is rejected below.
                if (barType == Scanner.SMBarcodeType.EgaisBox)
                {
                    _curData.QuantityPack = ProcData.GetMarksByBoxNum(markCode).Count;
                }

                decimal tempAmountLog = _curData.QuantityLog + _curData.QuantityPack;

                // Document quantities are copied into the row before the limit checks, so they
                // remain on it even when the scan is rejected.
                _curData.QuantityDocOR = bc.QuantityOR;
                _curData.QuantityQuantityDeviationOR = bc.QuantityDeviation;
                _curData.QuantityReceivedOR = bc.QuantityReceived;
                _curData.QuantityWE = bc.QuantityWE;

                if (tempAmountLog > tempAmount)
                {
                    Dialogs.MessageBox.Show(string.Format("Количество принимаемого товара {0} {1} больше допустимого {2}",
                        _curData.Article, _curData.ShortName, tempAmount), "Предупреждение!",
                        Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation,
                        (sndr1, ev1) =>
                        {
                            OnTryCheck(null, false);
                        });
                    return;
                }

                // With an invoice, the same total must also not exceed the invoice quantity.
                if (ProcData.IsByWE && tempAmountLog > bc.QuantityWE)
                {
                    Dialogs.MessageBox.Show(string.Format("Количество принимаемого товара {0} {1} больше количества в накладной поставщика {2}",
                        _curData.Article, _curData.ShortName, bc.QuantityWE), "Предупреждение!",
                        Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation,
                        (sndr1, ev1) =>
                        {
                            OnTryCheck(null, false);
                        });
                    return;
                }
            }

            OnTryCheck(null, true);
        }

        // Действия при определении штрихкода товара
        private void СheckEANBarcode(string sBarcode, EventHandler<bool> OnGetBcData)
        {
            // Barcode is set first, so UnknownBCData, the Unknowns cache and the re-check in
            // TryAddToLog see the new EAN even if the lookup fails.
            _curData.Barcode = sBarcode;

            // Order mode calls CheckArticle without the alcohol-code test; other modes require the
            // article to have an alcohol code unless the process is TTN-based.
            if (ProcData.IsByOR)
            {
                СheckEANBarcodeByOR(sBarcode, (sndr1, ev1) =>
                {
                    CheckArticle(sBarcode, ev1, false, (sndr, ev) =>
                    {
                        // The alcohol code from the article lookup is only used inside
                        // CheckArticle and is cleared before returning, so the mark supplies it
                        // later.
                        _curData.AlcCode = string.Empty;
                        OnGetBcData(sndr, ev);
                    });
                });
            }
            else
            {
                СheckEANBarcodeNotByOR(sBarcode, (sndr1, ev1) =>
                {
                    CheckArticle(sBarcode, ev1, true, (sndr, ev) =>
                    {
                        _curData.AlcCode = string.Empty;
                        OnGetBcData(sndr, ev);
                    });
                });
            }
        }

        private void CheckArticle(string sBarcode, bool isValidBC, bool isCheckAC, EventHandler<bool> OnGetBcData)
        {
            // A failed lookup ends with false and no further message, since the lookup methods
            // show their own dialogs where needed.
            if (isValidBC)
            {
                if (string.IsNullOrEmpty(_curData.Article))
                {
                    ServiceFunc.PlayError();
                    string mes = string.Format("Товар со штрихкодом \"{0}\" не найден!", sBarcode);

                    if (ProcData.IsByOR)
                    {
                        mes = string.Format("Товар со штрихкодом \"{0}\"  не входит в спецификацию заказа поставщику № \"{1}\"", sBarcode, ProcData.ORID);
                    }

                    Dialogs.MessageBox.Show(mes, "Предупреждение!",
                        Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                        {
                            OnGetBcData(null, false);
                        });
                    return;
                }

                // Outside order and TTN modes, an article without an alcohol code is rejected as
                // not alcohol.
                if (string.IsNullOrEmpty(_curData.AlcCode) && isCheckAC && !ProcData.IsByTTN)
                {
                    ServiceFunc.PlayError();
                    Dialogs.MessageBox.Show(string.Format("Товар \"{0}\" со штрихкодом \"{1}\", артикул \"{2}\" не является алкоголем! (Не найден алкокод)",
                        _curData.ShortName, sBarcode, _curData.Article),
                        "Предупреждение!",
                        Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                        {
                            OnGetBcData(null, false);
                        });
                    return;
                }

                OnGetBcData(null, true);
                return;
            }
            OnGetBcData(null, false);
        }
        private void СheckEANBarcodeByOR(string sBarcode, EventHandler<bool> OnGetBcData)
        {
            // Article fields are cleared first so a failed lookup cannot leave the previous
            // product in the row.
            _curData.Article = string.Empty;
            _curData.SubArticle = string.Empty;
            _curData.ShortName = string.Empty;

            Smt_BarCodeDataALCC bcDB = _model.GetBCDataDB(sBarcode, string.Empty, ProcData.ORID, ProcData.IsByWE ? ProcData.WEID : string.Empty);

            if (bcDB == null)
            {
                // A barcode cached in Unknowns fills the row but is still reported as invalid, so
                // CheckArticle rejects it without a message.
                SmUnknownArticle ar = ALCCModel.Unknowns.Find(sBarcode);

                if (ar != null)
                {
                    _curData.Article = ar.Article;
                    _curData.SubArticle = ar.SubArticle;
                    _curData.ShortName = ar.ShortName;
                    _curData.AlcCode = string.Empty;
                    OnGetBcData(this, false);
                    return;
                }

                // Если спросили про отсутствующий BarCode на сервере
                Dialogs.MessageBox.Show(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Не найден товар со штрихкодом \"{0}\" в заказе \"{1}\".\nПроверить принадлежность штрихкода товару заказа на сервере? ", sBarcode, ProcData.ORID),
                    "Внимание!", Dialogs.MessageBoxButtons.YesNo, Dialogs.MessageBoxIcon.Question, (sndr1, ev1) =>
                    {
                        // Yes asks the server for the article; No caches the barcode as unknown
                        // and reports false.
                        if (ev1 == Dialogs.DialogResult.Yes)
                        {
                            MainModel.GetArticleByBarcodeSRV(sBarcode, ALCCModel.BO, false, (sndr, res) =>
                            {
                                try
                                {
                                    // The server answer needs at least two non-null entries: the
                                    // card record first, for the short name, and the barcode
                                    // record second, for article and sub-article.
                                    if (res != null && res.Length > 1 && res[0] != null && res[1] != null)
                                    {
                                        SmtCardRecord scr = (res[0] as SmtCardRecord);
                                        SmtBarCodeRecord1 sbm = (res[1] as SmtBarCodeRecord1);

                                        _curData.Article = sbm.Article;
                                        _curData.SubArticle = sbm.SubArticle;
                                        _curData.ShortName = scr.ShortName;

                                        // Server hits are cached in Unknowns so the next scan of
                                        // this barcode is answered locally.
                                        ALCCModel.Unknowns.Add(new SmUnknownArticle(_curData.Barcode, _curData.Article, _curData.SubArticle, 1, _curData.ShortName));
                                    }
                                    else
                                    {
                                        UnknownBCData();
                                        OnGetBcData(this, false);
                                        return;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ErrorHandler.Report(ex);
                                    OnGetBcData(this, false);
                                    return;
                                }

                                OnGetBcData(this, true);
                            });

                            return;
                        }
                        UnknownBCData();
                        OnGetBcData(this, false);
                    });
            }
            else
            {
                _curData.Article = bcDB.Article;
                _curData.SubArticle = bcDB.SubArticle;
                _curData.ShortName = bcDB.ShortName;
                OnGetBcData(this, true);
            }
        }
        private void СheckEANBarcodeNotByOR(string sBarcode, EventHandler<bool> OnGetBcData)
        {
            // The product is searched for in the local database first, then in the Unknowns cache,
            // then on the server.
            SmtBarCodeData bcDB = MainModel.GetBCDataDB(sBarcode);

            if (bcDB == null)
            {
                SmUnknownArticle ar = ALCCModel.Unknowns.Find(sBarcode);
                if (ar != null)
                {
                    _curData.Barcode = sBarcode;
                    _curData.Article = ar.Article;
                    _curData.SubArticle = ar.SubArticle;
                    _curData.ShortName = ar.ShortName;
                    // Unlike order mode, a cached entry counts as found here, and the alcohol code
                    // is looked up from the article.
                    _curData.AlcCode = _model.GetAlcCodeByArticle(_curData.Article);
                    OnGetBcData(null, true);
                    return;
                }

                // Если спросили про отсутствующий BarCode на сервере
                MainModel.GetArticleByBarcodeSRV(sBarcode, ALCCModel.BO, true, (sndr, res) =>
                {
                    // The server answer has the same layout as in order mode: card record first,
                    // barcode record second.
                    if (res != null && res.Length > 1 && res[0] != null && res[1] != null)
                    {
                        SmtCardRecord scr = (res[0] as SmtCardRecord);
                        SmtBarCodeRecord1 sbm = (res[1] as SmtBarCodeRecord1);

                        _curData.Barcode = sBarcode;
                        _curData.Article = sbm.Article;
                        _curData.SubArticle = sbm.SubArticle;
                        _curData.ShortName = scr.ShortName;
                        _curData.AlcCode = _model.GetAlcCodeByArticle(_curData.Article);

                        ALCCModel.Unknowns.Add(new SmUnknownArticle(_curData.Barcode, _curData.Article, _curData.SubArticle, 1, _curData.ShortName));

                        OnGetBcData(this, true);
                    }
                    else
                    {
                        // Both answers of the not-found dialog clear the product fields, cache the
                        // barcode as unknown and report false.
                        Dialogs.MessageBox.Show(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Товар со штрихкодом \"{0}\" не найден", sBarcode),
                            "Внимание!", Dialogs.MessageBoxButtons.YesNo, Dialogs.MessageBoxIcon.Question, (sndr1, ev1) =>
                            {
                                _curData.Article = string.Empty;
                                _curData.SubArticle = string.Empty;
                                _curData.ShortName = string.Empty;
                                _curData.AlcCode = string.Empty;

                                ALCCModel.Unknowns.Add(new SmUnknownArticle(_curData.Barcode));
                                
                                OnGetBcData(this, false);
                            });
                    }
                });
            }
            else
            {
                _curData.Barcode = sBarcode;
                _curData.Article = bcDB.Article;
                _curData.SubArticle = bcDB.SubArticle;
                _curData.ShortName = bcDB.ShortName;
                _curData.AlcCode = _model.GetAlcCodeByArticle(_curData.Article);

                OnGetBcData(null, true);
            }
        }

        // Действия при определении штрихкода алкогольной марки товара
        private void AnalyseAlcMark(string sBarcode, string alcocode, bool manual, Scanner.SMBarcodeType barType, EventHandler<bool> OnAnalyseData)
        {
            // In manual mode the code is parsed again here, overwriting the alcocode and barType
            // passed in; a code that does not parse fails without a message.
            if (manual && !_model.IsAlcoMarksCode(sBarcode, out alcocode, out barType))
            {
                OnAnalyseData(null, false);
                return;
            }

            // Код упаковки
            if (barType == Scanner.SMBarcodeType.EgaisBox)
            {
                // A box code is accepted only in TTN-based processes. It is flagged as a pack and
                // skips the duplicate, article and UTM checks.
                if (!ProcData.IsByTTN)
                {
                    ServiceFunc.PlayError();
                    Dialogs.MessageBox.Show(" Штрихкод \"" + sBarcode + "\" является штрихкодом алкогольной упаковки!",
                        "Предупреждение", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                        {
                            OnAnalyseData(null, false);
                        });
                    return;
                }

                _curData.CodePDF417 = sBarcode;
                _curData.IsPack = true;

                SetAnalysePDF417True(sBarcode, alcocode, OnAnalyseData);
                return;
            }

            // Проверка дублируемости кода марки
            if (_model.IsPersistPDF417(sBarcode))
            {
                // A mark already present in the journal is rejected.
                ServiceFunc.PlayError();
                Dialogs.MessageBox.Show("Товар с таким кодом марки\"" + sBarcode + "\" уже присутствует в журнале!",
                    "Предупреждение", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                    {
                        OnAnalyseData(null, false);
                    });
                return;
            }
            // Проверка кода марки
            List<string> barCodes;
            // GetGoodsData returns a description and a list that is compared with the previous
            // row's article below.
            string strInfo = _model.GetGoodsData(alcocode, out barCodes);

            // A non-empty list without the previous article means the alcohol code is registered
            // to other goods. The user confirms or rejects, and rejecting clears the mark from the
            // row.
            if (barCodes != null && !barCodes.Contains(_prevData.Article) && !string.IsNullOrEmpty(_prevData.Article) && barCodes.Count > 0)
            {
                Dialogs.MessageBox.Show(string.Format(" Код алкогольной продукции {0} принадлежит другому товару:\n {1}\n  Артикул действительно содержит марку с кодом {2}?", alcocode, strInfo, sBarcode), "Внимание!",
                Dialogs.MessageBoxButtons.YesNo, Dialogs.MessageBoxIcon.Question, (sndr1, ev1) =>
                {
                    if (ev1 == Dialogs.DialogResult.No)
                    {
                        _curData.CodePDF417 = string.Empty;
                        OnAnalyseData(null, false);
                        return;
                    }

                    SetAnalysePDF417True(sBarcode, alcocode, OnAnalyseData);
                });
                return;
            }

            // A PDF417 mark whose alcohol code has no registered goods also needs confirmation;
            // the message names the previous article, or its barcode when the article is unknown.
            if ((barCodes == null || barCodes.Count == 0) && barType == Scanner.SMBarcodeType.EgaisPdf417)
            {
                string namePrevArticle = _prevData.Article;

                if (string.IsNullOrEmpty(namePrevArticle))
                {
                    namePrevArticle = string.Format("неизвестного артикула со штрихкодом {0}", _prevData.Barcode);
                }
                else namePrevArticle = string.Format("артикула {0}", _prevData.Article);

                Dialogs.MessageBox.Show(string.Format(" Код алкогольной продукции {0} не зарегистрирован для {1}.\n Артикул действительно содержит марку с кодом {2}?", alcocode, namePrevArticle, sBarcode), "Внимание!",
                    Dialogs.MessageBoxButtons.YesNo, Dialogs.MessageBoxIcon.Question, (sndr1, ev1) =>
                    {
                        if (ev1 == Dialogs.DialogResult.No)
                        {
                            _curData.CodePDF417 = string.Empty;
                            OnAnalyseData(null, false);
                            return;
                        }

                        SetAnalysePDF417True(sBarcode, alcocode, OnAnalyseData);
                    });
                return;
            }

            // Box codes returned earlier, so this block runs for each remaining type.
            if (barType != Scanner.SMBarcodeType.EgaisBox)
            {
                // Проверка кода марки в УТМ
                CheckUTM(sBarcode);

                _curData.CodePDF417 = sBarcode;

                // For EgaisMarkCode the QRCode field is filled from the mark's serial.
                if (barType == Scanner.SMBarcodeType.EgaisMarkCode)
                {
                    string strPlomb;
                    _curData.QRCode = Scanner.BarcodeRecognizer.GetMarkSerial(sBarcode, out strPlomb);
                }

                if (!string.IsNullOrEmpty(alcocode))
                {
                    _curData.AlcCode = alcocode;
                }

                // With IsIncludeOnlyValidMark and UTM checking on, the mark is rejected unless
                // UTMResult contains the UTM success phrase; the mark and alcohol code written
                // above stay in the row.
                if (_model.ProcData.IsIncludeOnlyValidMark && ProcData.CheckMarkTypeByUTM != CheckMarkTypeUTM.None && !Data.UTMResult.Contains("Проверка УТМ ЕГАИС пройдена."))
                {
                    ServiceFunc.PlayError();
                    Dialogs.MessageBox.Show("Продукция не зарегистрирована в ЕГАИС и не будет включена в подсчет. Отложите её в сторону прежде, чем продолжить подсчет.",
                        "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                        {
                            OnAnalyseData(null, false);
                        });
                    return;
                }

                SetAnalysePDF417True(sBarcode, alcocode, OnAnalyseData);
            }
        }

        /// <summary>
        /// Mark analysis for processes without EAN input. After the usual checks, the mark itself
        /// has to identify the article through the TTN, and the quantity is then checked against
        /// the order.
        /// </summary>
        private void AnalyseAlcMarkWithoutEAN(string sBarcode, string alcocode, bool manual, Scanner.SMBarcodeType barType, EventHandler<bool> OnAnalyseData)
        {
            AnalyseAlcMark(sBarcode, alcocode, manual, barType, (sndr, ev) =>
            {
                if (ev)
                {
                    // A PDF417 mark carries its alcohol code, which selects the article.
                    if (barType == Scanner.SMBarcodeType.EgaisPdf417)
                    {
                        GetArticleDataByAlcCodeTTN(alcocode);
                    }
                    else if (barType == Scanner.SMBarcodeType.EgaisBox)
                    {
                        if (!ProcData.IsByTTN)
                        {
                            Dialogs.MessageBox.Show("Считан код групповой тары ЕГАИС.\n\nОбработка коробов поддерживается только для процессов, созданных на основании ТТН.",
                                "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                                {
                                    OnAnalyseData(sndr, false);
                                });
                            return;
                        }

                        // Marks the model lists for this box; none means the box is not in the
                        // linked TTN.
                        List<Smt_SpecF2TTN> marks = _model.GetBoxMarks(sBarcode);

                        if (marks == null || marks.Count == 0)
                        {
                            Dialogs.MessageBox.Show("Считанный код групповой тары ЕГАИС [" + sBarcode + "]\nне найден в связанной с процессом ТТН.",
                                "Внимание!", Dialogs.MessageBoxButtons.OK,
                                Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                                {
                                    OnAnalyseData(sndr, false);
                                });
                            return;
                        }

                        // A box is rejected if any of its marks is already in the specification.
                        if (_model.FindAnyMarks(sBarcode))
                        {
                            Dialogs.MessageBox.Show("Считан код групповой тары ЕГАИС.\n\nОдна или более марок из короба уже есть в спецификации.",
                                "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                                {
                                    OnAnalyseData(sndr, false);
                                });
                            return;
                        }

                        // The article is taken from the alcohol code of the box's first mark.
                        if (ProcData.IsNotInputEAN)
                        {
                            GetArticleDataByAlcCodeTTN(marks[0].AlcCode);
                        }
                    }
                    else
                    {
                        // Other codes are looked up in the TTN by mark alone, with an empty
                        // alcohol code.
                        Smt_SpecF2TTN smt = new Smt_SpecF2TTN()
                        {
                            AlcCode = string.Empty,
                            MarkCode = sBarcode
                        };

                        var alcoCode = ProcData.GetAlcCode(smt);

                        if (alcoCode != null)
                        {
                            GetArticleDataByAlcCodeTTN(alcoCode.AlcCode);
                        }
                        else
                        {
                            Dialogs.MessageBox.Show(string.Format(" Код марки {0} не входит в состав ТТН", sBarcode),
                                "Внимание!", Dialogs.MessageBoxButtons.OK,
                                Dialogs.MessageBoxIcon.Exclamation, (sndr1, ev1) =>
                                {
                                    OnAnalyseData(sndr, false);
                                });
                            return;
                        }
                    }

                    // When no article is found for the alcohol code, GetArticleDataByAlcCodeTTN
                    // leaves the row unchanged, so the quantity check runs with whatever article
                    // the row already held.
                    CheckQuantityByDocs(sBarcode, barType, OnAnalyseData);
                    return;
                }
                OnAnalyseData(sndr, ev);
            });
        }

        /// <summary>
        /// Takes the first article listed for the alcohol code, ignores any others and clears
        /// SubArticle.
        /// </summary>
        private void GetArticleDataByAlcCodeTTN(string alccode)
        {
            var typeArts = _model.GetArticlesByAlccode(alccode);

            if (typeArts != null && typeArts.Count > 0)
            {
                _curData.Article = typeArts[0].Article;
                _curData.SubArticle = string.Empty;
                _curData.ShortName = typeArts[0].ShortName;
                _curData.AlcCode = alccode;
            }
        }
        /// <summary>
        /// Common success path of the mark analysis. It stores the mark and, for a 150-character
        /// mark, derives the QRCode field from its serial. It keeps the existing alcohol code when
        /// none was parsed, then reports true.
        /// </summary>
        private void SetAnalysePDF417True(string sBarcode, string alcocode, EventHandler<bool> OnAnalyseData)
        {
            _curData.CodePDF417 = sBarcode;
            _curData.IsByOR = _model.ProcData.IsByOR;

            if (sBarcode.Length == 150)
            {
                string plomb;
                _curData.QRCode = Scanner.BarcodeRecognizer.GetMarkSerial(sBarcode, out plomb);
            }

            if (!string.IsNullOrEmpty(alcocode))
            {
                _curData.AlcCode = alcocode;
            }

            OnAnalyseData(null, true);
        }

        /// <summary>
        /// Public duplicate test with the opposite sense of the other callbacks: true means the
        /// mark is already in the journal. The message has no close handler, so the callback runs
        /// without waiting for it.
        /// </summary>
        public void IsPersistPDF417(string pdf417, EventHandler<bool> OnPersistData)
        {
            // Проверка дублируемости кода марки
            if (_model.IsPersistPDF417(pdf417))
            {
                Dialogs.MessageBox.Show("Товар с таким кодом марки\"" + pdf417 + "\" уже присутствует в журнале!",
                    "Предупреждение", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
                OnPersistData(null, true);
                return;
            }
            OnPersistData(null, false);
        }

        /// <summary>
        /// Plays the error sound, clears the product fields and caches the barcode in Unknowns with
        /// no article; AlcCode is left for CheckEANBarcode to clear.
        /// </summary>
        private void UnknownBCData()
        {
            ServiceFunc.PlayError();
            _curData.Article = string.Empty;
            _curData.SubArticle = string.Empty;
            _curData.ShortName = string.Empty;
            ALCCModel.Unknowns.Add(new SmUnknownArticle(_curData.Barcode));
        }

        // Проверка кода марки через УТМ ЕГАИС
        private void CheckUTM(string barcode)
        {
            // With checking off the result is cleared. With it on, the UTM is queried for
            // 150-character codes, or for every code in MarkAndBottle mode; otherwise UTMResult
            // keeps its earlier value.
            if (ProcData.CheckMarkTypeByUTM != CheckMarkTypeUTM.None)
            {
                if (barcode.Length == 150 || ProcData.CheckMarkTypeByUTM == CheckMarkTypeUTM.MarkAndBottle)
                {
                    // A new EgaisTransfer is built for each check from the process FSRARID and the
                    // model's UTM address and port. The returned text is prefixed and stored for
                    // AnalyseAlcMark to search.
                    Egais.EgaisTransfer egaisTransfer = new Egais.EgaisTransfer(_model.ProcData.FSRARID, _model.UTMAddress, _model.UTMPort);
                    _curData.UTMResult = "УТМ ЕГАИС:\n" + egaisTransfer.CheckMark(barcode);
                }
            }
            else _curData.UTMResult = string.Empty;
        }
    }
}
