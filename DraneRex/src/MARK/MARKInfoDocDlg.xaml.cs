/*
 * Fills a read-only summary page from the parent page's process model and job data. The log totals
 * are shown first. For jobs tied to a document, it also shows a header chosen by the document type
 * code, the document name and status, and the quantities from SelectWEData. For other jobs it
 * hides the document section. The back button is routed to the exit handler the caller supplies.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Core;

namespace DraneRex.MARK
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MARKInfoDocDlg : ContentPage
    {
        private MARKProcPageEnd _parent;
        private EventHandler _onExitHandler;
        /// <summary>
        /// These properties read through _parent on every access, so the constructor's parent
        /// argument must not be null.
        /// </summary>
        private MARKProcModel ProcModel => _parent.MARKProcModel;
        private Smt_MARKJob ProcData => _parent.ProcData;
        private ObservableCollection<MARKLogRow> LogRows => _parent.ParentDlg.LogPage.LogRows;

        public MARKInfoDocDlg(MARKProcPageEnd parent, EventHandler onExitHandler)
        {
            _parent = parent;
            _onExitHandler = onExitHandler;
            // Must run before the label assignments below, since the named XAML elements are
            // created here.
            InitializeComponent();

            int cMarks;
            int cUnk;
            decimal qty = ProcModel.GetAllLogArticles(out cMarks, out cUnk);
            QtySumAllLB.Text = qty.ToString();
            QtySumMarksLB.Text = cMarks.ToString();
            QtySumUnkLB.Text = cUnk.ToString();

            if (ProcData.IsByDoc)
            {
                if (ProcData.DocType == "WE")
                { 
                    // документ-основание поиска товара - накладная поставщика
                    HeaderLB.Text = "Накладная поставщика";
                }
                else if (ProcData.DocType == "IW")
                {
                    HeaderLB.Text = "Накладная на перемещение";
                }
                else if (ProcData.DocType == "UI")
                {
                    HeaderLB.Text = "УПД на приход";
                }
                else
                {
                    // Any type code other than the three checked above gets this fallback header.
                    HeaderLB.Text = "Неизвестный документ";
                }
                DocLB.Text = ProcData.NameDoc;
                // The status integer is cast to DocState; the image and the name below come from
                // the same cast.
                StatusImage.Source = ((DocState)ProcData.Status).GetImageSource();
                StatusName.Text = ((DocState)ProcData.Status).GetStatusName();

                decimal qtyDoc = 0;
                int qtyMark = 0;

                ProcModel.SelectWEData(out qtyDoc, out qtyMark);
                QtyDocLB.Text = qtyDoc.ToString();
                QtyMarkLB.Text = qtyMark.ToString();
            }
            else
            {
                this.DocData.IsVisible = false;

            }
        }
        protected override bool OnBackButtonPressed()
        {
            // The handler gets null for both sender and args, so it must not rely on either.
            _onExitHandler(null, null);

            // Returning true cancels the default back navigation, so closing the page is left to
            // the handler.
            return true;
        }
    }
}
