/*
 * Builds a read-only summary page for a finished job, reading all data through the parent page
 * passed to the constructor. The constructor fills up to three independent sections. The first
 * shows either order totals or log totals, chosen by IsByOR. The second shows supplier-document
 * text when IsByWE is set. The third shows waybill totals when IsByTTN is set. The back button is
 * intercepted, so the caller's exit handler decides what happens next.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Settings;
using DraneRex.Core;

namespace DraneRex.ALCC
{
    //====================================
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCInfoDlg : ContentPage
    {
        /// <summary>
        /// Every property below goes through this field, so it must be set before any of them are
        /// read.
        /// </summary>
        ALCCProcPageEnd _parent;
        /// <summary>
        /// Invoked with a null sender and null arguments when back is pressed.
        /// </summary>
        EventHandler _onExitHandler;        
        //------------------------------------
        ALCCProcModel ProcModel { get { return _parent.ALCCProcModel; } }
        Smt_ALCCJob ProcData { get { return _parent.ProcData; } }
        System.Collections.ObjectModel.ObservableCollection<ALCCLogRow> LogRows { get { return _parent.ParentDlg.LogPage.LogRows; } }
        System.Collections.ObjectModel.ObservableCollection<ALCCORRow> ORRows { get { return _parent.ParentDlg.ORPage.SpecRows; } }

        //------------------------------------
        public ALCCInfoDlg(ALCCProcPageEnd parent, EventHandler onExitHandler)
        {
            _parent = parent;
            _onExitHandler = onExitHandler;
            // Creates the named XAML elements, so it has to run before any label is assigned.
            InitializeComponent();
            //
            if (ProcData.IsByOR)
            {
                OrderLB.Text = String.Format("Контроль по заказу № \"{0}\"", ProcData.ORID);
                StatusImage.Source = ServiceFunc.GetImageSource(ProcData.State);
                StatusName.Text = ServiceFunc.GetStatusName(ProcData.State);
                // With no order rows, the order labels keep whatever the XAML sets.
                if (ORRows != null && ORRows.Count > 0)
                {
                    QtyArtLB.Text = ORRows.Count().ToString();
                    decimal QtyDoc = 0;
                    decimal QtyReal = 0;
                    decimal QtyReceived = 0;
                    decimal QtyNotReceived = 0;
                    foreach (var o in ORRows)
                    {
                        QtyDoc += o.Quantity;
                        QtyReal += o.QuantityScan;
                        QtyReceived += o.QuantityReceived;
                        // Remaining per row is ordered minus scanned minus received; for example,
                        // 10, 6 and 3 leave 1. A row can go negative, and the total is not
                        // clamped.
                        QtyNotReceived += (o.Quantity - o.QuantityScan - o.QuantityReceived);
                    }
                    QtyDocLB.Text = QtyDoc.ToString();
                    QtyRealLB.Text = QtyReal.ToString();
                    QtyReceivedLB.Text = QtyReceived.ToString();
                    QtyNotReceivedLB.Text = QtyNotReceived.ToString();
                }
            }
            else
            {
                int maxSum, maxALC, maxUnknown;
                // Returns the overall count and passes the alcohol and unknown counts back through
                // the out parameters.
                maxSum = ProcModel.GetAllLogArticles(out maxALC, out maxUnknown);
                QtySumAllLB.Text = maxSum.ToString();
                QtySumAlcLB.Text = maxALC.ToString();
                QtySumUnkLB.Text = maxUnknown.ToString();
            }
            SumData.IsVisible = !ProcData.IsByOR;
            OrderData.IsVisible = ProcData.IsByOR;
            //
            if (ProcData.IsByWE)
            {
                WEIDLB.Text = String.Format("Документ поставщика № \"{0}\"",ProcData.WEID);
            }
            WEIDLB.IsVisible = ProcData.IsByWE;
            //
            if (ProcData.IsByTTN)
            {
                TTNIDLB.Text = String.Format("ТТН {0}", ProcData.TTNHeader.WbRegID);
                TTNDataLB.Text = String.Format("№ \"{0}\"\n\rотгрузка: {1}\n\rгрузоотпр: {2} ",
                    ProcData.TTNHeader.Number, ServiceFunc.DateToStr( ProcData.TTNHeader.ShippingDate), ProcData.TTNHeader.ShipperName);
                int maxSum = 0;
                int maxQty = 0;
                if (ProcData.TTNSpec != null)
                {
                    foreach (var sp in ProcData.TTNSpec)
                    {
                        // Each line quantity is converted to int before it is added, while marks
                        // are counted per line.
                        maxSum += System.Convert.ToInt32(sp.Quantity);
                        maxQty += sp.Marks.Count;
                    }
                }
                QtyTTNAllLB.Text = maxSum.ToString();
                // Counts specification lines, not units.
                QtyTTNAlcLB.Text = ProcData.TTNSpec == null ? "0":ProcData.TTNSpec.Count.ToString();
                // Units without marks are clamped at zero: 12 units with 10 marks show 2, while 8
                // units with 10 marks show 0.
                QtyTTNUnkLB.Text = Math.Max(0, maxSum - maxQty).ToString();
            }
            TTNData.IsVisible = ProcData.IsByTTN;
        }
        //----------------------------------------
        protected override bool OnBackButtonPressed()
        {
            _onExitHandler.Invoke(null, null);
            // Returning true suppresses the default back navigation.
            return true;
        }
    }
}
