using System;
using System.Linq;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.DataBase;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Scanner;
using Xamarin.Forms;

namespace DraneRex.Objects
{
    /// <summary>
    /// Base of the process work models (XProcModel): the scan page's view of the current scan
    /// (PROCBCData.CurData), the log page it reloads and the packing-list hooks each process fills.
    /// </summary>
    public class PROCProcModel
    {
        /// <summary>Разбор штрихкода текущего сканирования</summary>
        protected PROCBCData _bcData;

        public PROCModel PROCModel { get; private set; }
        public MainModel MainModel { get { return PROCModel.MainModel; } }
        public DBase DB { get { return MainModel.DB; } }

        /// <summary>Страница журнала процесса</summary>
        public ContentPage LogPageDlg { get; private set; }
        /// <summary>Диалог процесса (TabbedPage), в котором находится журнал</summary>
        public Page ParentDlg { get { return LogPageDlg?.Parent as Page; } }

        public BaseControl BaseControl { get { return MainActivity.BaseControl; } }
        protected double TextHeight { get { return MainActivity.BaseControl.TextHeight; } }
        protected Color TextColor { get { return BaseControl.TextColor; } }
        protected Color EditColor { get { return BaseControl.EditColor; } }
        protected Color BtDisableColor { get { return BaseControl.BtDisableColor; } }
        protected Color ErrorColor { get { return BaseControl.ErrorColor; } }

        public BarcodeRecognizer BarcodeRecognizer { get; private set; }
        public System.Collections.Generic.List<SmtBCParam> BarcodeWeigthPrefixs { get { return MainModel.BarcodeWeigthPrefixs; } }
        public bool[] AdditionalTypesWeightBC { get { return MainModel.AdditionalTypesWeightBC; } }

        /// <summary>Страница сканирования показывает данные товара (второй шаг ввода)</summary>
        public bool IsFillScanPage { get; set; }
        /// <summary>Журнал изменился и должен быть перечитан</summary>
        public bool IsReloadLog { get; set; }
        /// <summary>Количество товара, уже записанное в журнал</summary>
        public decimal QtyScaned { get; set; }
        /// <summary>Описание товара на странице сканирования</summary>
        public FormattedString ArticleLBText { get; set; }

        public PROCProcModel(PROCModel model, ContentPage logPage)
        {
            PROCModel = model;
            LogPageDlg = logPage;
            BarcodeRecognizer = new BarcodeRecognizer();
            IsFillScanPage = false;
            IsReloadLog = true;
            QtyScaned = 0;
            ArticleLBText = new FormattedString();
        }

        #region current scan
        private PROCLogRow Current { get { return _bcData.CurData; } }

        public string Article { get { return Current.Article; } }
        public string Mark { get { return Current.Mark; } }
        public bool IsPersist { get { return Current.IsPersist; } }
        public bool IsWeight { get { return Current.IsWeight; } }
        public bool IsOSU { get { return Current.IsOSU; } }
        public bool IsAlcohol { get { return Current.IsAlcohol; } }
        public bool IsPacking { get { return Current.IsPacking; } }
        public virtual bool IsMarked { get { return Current.IsMarked; } }
        /// <summary>Процесс перемещает товар (для маркированного товара другие правила ввода количества)</summary>
        public virtual bool IsMove { get { return false; } }
        public bool IsArticleEmpty { get { return string.IsNullOrEmpty(Current.Article); } }
        public bool IsValidArticle { get { return !IsArticleEmpty; } }
        public bool IsCanChangeQuantity { get { return PROCModel.IsCanChangeQuantity; } }

        public virtual Color ArticleLBColor
        {
            get
            {
                if (IsPacking)
                    return Color.Gainsboro;
                return IsValidArticle ? BtDisableColor : ErrorColor;
            }
        }

        /// <summary>
        /// A marking code read without the goods barcode is shown in place of the barcode.
        /// </summary>
        public string BarCodeEBText
        {
            get { return string.IsNullOrEmpty(Current.Barcode) ? Current.Mark : Current.Barcode; }
        }

        public string BarcodeLBText
        {
            get
            {
                if (string.IsNullOrEmpty(Current.Barcode) && !string.IsNullOrEmpty(Current.Mark))
                    return "Марка:";
                if (!string.IsNullOrEmpty(Current.Barcode) && Current.Barcode.ToUpper() == Current.Article.ToUpper())
                    return "Артикул:";
                return "Штриховой код:";
            }
        }

        public decimal ScanningEBQty { get { return Current.QuantityReading; } }
        public string QtyInPackLBText { get { return ServiceFunc.ToQuantityStr(Current.QuantityBarcode); } }
        public string QtyLBText { get { return ServiceFunc.ToQuantityStr(Current.QuantityBarcode * Current.QuantityReading); } }
        public string SumQtyLBText { get { return ServiceFunc.ToQuantityStr(QtyScaned); } }
        #endregion

        #region article text
        /// <summary>
        /// Описание текущего товара: неизвестный штрихкод или артикул, наименование, свойство и марка.
        /// </summary>
        public virtual void CreateArticleInfoText()
        {
            ArticleLBText = new FormattedString();
            AddArticleData();
        }

        public void AddArticleData()
        {
            if (IsArticleEmpty)
            {
                ArticleLBText.Spans.Add(new Span { Text = "Неизвестный штрихкод", ForegroundColor = TextColor, FontSize = TextHeight });
                return;
            }
            ArticleLBText.Spans.Add(new Span { Text = Current.Article, FontAttributes = FontAttributes.Bold, ForegroundColor = EditColor, FontSize = TextHeight });
            ArticleLBText.Spans.Add(new Span { Text = " " + Current.ShortName, ForegroundColor = EditColor, FontSize = TextHeight });
            if (!string.IsNullOrEmpty(Current.SubArticle))
                ArticleLBText.Spans.Add(new Span { Text = "\nСвойство: " + ServiceFunc.FormatSubArticleString(Current.SubArticle), ForegroundColor = EditColor, FontSize = TextHeight });
            AddMarkData();
        }

        /// <summary>Марка текущего товара, если она считана</summary>
        public void AddMarkData()
        {
            if (!string.IsNullOrEmpty(Current.Mark))
                ArticleLBText.Spans.Add(new Span { Text = "\nМарка: " + Current.Mark, ForegroundColor = EditColor, FontSize = TextHeight });
            if (!string.IsNullOrEmpty(Current.AlcoMark))
                ArticleLBText.Spans.Add(new Span { Text = "\nАкцизная марка: " + Current.AlcoMark, ForegroundColor = EditColor, FontSize = TextHeight });
        }

        /// <summary>
        /// Like AddMarkData, and also tells that a marked article still needs its mark.
        /// </summary>
        public void AddMarkDataEx()
        {
            AddMarkData();
            if (Current.IsMarked && string.IsNullOrEmpty(Current.Mark) && MainActivity.Instance.IsMark)
                ArticleLBText.Spans.Add(new Span { Text = "\nМаркированный товар: отсканируйте марку", ForegroundColor = TextColor, FontSize = TextHeight });
        }

        /// <summary>
        /// Описание строки журнала для диалога строки журнала
        /// </summary>
        public static FormattedString CreateLogArticleInfoText(PROCLogRow row, bool isShowMark, bool isShowAlcoMark = false, bool isShowComment = false)
        {
            var bc = MainActivity.BaseControl;
            var text = new FormattedString();
            if (string.IsNullOrEmpty(row.Article))
            {
                text.Spans.Add(new Span { Text = "Неизвестный штрихкод", ForegroundColor = BaseControl.TextColor, FontSize = bc.TextHeight });
            }
            else
            {
                text.Spans.Add(new Span { Text = row.Article, FontAttributes = FontAttributes.Bold, ForegroundColor = BaseControl.EditColor, FontSize = bc.TextHeight });
                text.Spans.Add(new Span { Text = " " + row.ShortName, ForegroundColor = BaseControl.EditColor, FontSize = bc.TextHeight });
                if (!string.IsNullOrEmpty(row.SubArticle))
                    text.Spans.Add(new Span { Text = "\nСвойство: " + ServiceFunc.FormatSubArticleString(row.SubArticle), ForegroundColor = BaseControl.EditColor, FontSize = bc.TextHeight });
            }
            if (isShowMark && !string.IsNullOrEmpty(row.Mark))
                text.Spans.Add(new Span { Text = "\nМарка: " + row.Mark, ForegroundColor = BaseControl.EditColor, FontSize = bc.TextHeight });
            if (isShowAlcoMark && !string.IsNullOrEmpty(row.AlcoMark))
                text.Spans.Add(new Span { Text = "\nАкцизная марка: " + row.AlcoMark, ForegroundColor = BaseControl.EditColor, FontSize = bc.TextHeight });
            if (isShowComment && !string.IsNullOrEmpty(row.Comment))
                text.Spans.Add(new Span { Text = "\nКомментарий: " + row.Comment, ForegroundColor = BaseControl.EditColor, FontSize = bc.TextHeight });
            return text;
        }
        #endregion

        #region barcodes
        /// <summary>
        /// A barcode fit for a label: the given one, unless it is only the article (entered by
        /// hand) or a weight barcode; then the article's first piece barcode from STStoreUnits.
        /// </summary>
        public string GetRealBC(string article, string barcode)
        {
            if (!string.IsNullOrEmpty(barcode) && barcode.ToUpper() != article.ToUpper() && !MainModel.IsWeight(barcode))
                return barcode;
            var barcodes = MainModel.GetArticleBarcodesBD(article, string.Empty, false);
            var real = barcodes?.FirstOrDefault(x => !x.IsWeight && !string.IsNullOrEmpty(x.Barcode));
            return real != null ? real.Barcode : barcode;
        }

        /// <summary>
        /// Classifies a typed or scanned code. A marking code gives isMark and, when it carries
        /// one, the goods barcode (isParty, partyBarcode); a weight barcode gives its weight as
        /// the quantity. Document and unknown codes are refused with a message.
        /// </summary>
        public bool IsValidBarcode(string barcode, out bool isMark, out bool isParty, out string partyBarcode, out decimal markQuantity, out SMBarcodeType barcodeType)
        {
            isMark = false;
            isParty = false;
            partyBarcode = string.Empty;
            markQuantity = 1;
            barcodeType = BarcodeRecognizer.ClassifyBarcode(barcode, BarcodeWeigthPrefixs, AdditionalTypesWeightBC);
            if (barcodeType == SMBarcodeType.Invalid)
            {
                MessageBox.Show($"Неизвестный тип штрихкода «{barcode}»", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (barcodeType == SMBarcodeType.Doc)
            {
                MessageBox.Show($"Штрихкод «{barcode}» является штрихкодом документа Супермага", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            isMark = barcodeType == SMBarcodeType.EgaisPdf417 || barcodeType == SMBarcodeType.EgaisMarkCode || barcodeType == SMBarcodeType.EgaisBox ||
                     barcodeType == SMBarcodeType.EgaisMarkSer || barcodeType == SMBarcodeType.TobaccoItem || barcodeType == SMBarcodeType.TobaccoBlock ||
                     barcodeType == SMBarcodeType.GS1;
            partyBarcode = BarcodeRecognizer.GetArticleKey(barcode, BarcodeWeigthPrefixs, AdditionalTypesWeightBC);
            isParty = !string.IsNullOrEmpty(partyBarcode) && partyBarcode != barcode;
            if (barcodeType == SMBarcodeType.Weight || barcodeType == SMBarcodeType.WeightUser)
                markQuantity = BarcodeRecognizer.GetWeightQuantity(barcode);
            return true;
        }
        #endregion

        #region process hooks
        /// <summary>Марка уже есть в журнале процесса</summary>
        public virtual bool IsMarkAlredyPersist(string mark)
        {
            return false;
        }

        /// <summary>Количество товара в журнале процесса</summary>
        public virtual decimal GetQtyScanned(string barcode, string article, string subArticle)
        {
            return 0;
        }

        /// <summary>Проверка упаковочного листа перед добавлением в журнал</summary>
        public virtual void CheckPK(SmtDocPK docPK, EventHandler<bool> onCheckPK)
        {
            onCheckPK(this, true);
        }

        /// <summary>Записать упаковочный лист в журнал процесса</summary>
        public virtual void AddPKLogDB(SmtDocPK doc)
        {
        }

        /// <summary>Удалить упаковочный лист из процесса</summary>
        public virtual void DeletePKDB(string docPK)
        {
        }
        #endregion
    }
}
