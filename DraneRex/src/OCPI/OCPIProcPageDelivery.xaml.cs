/*
 * Shows the order's number, client, and original supply date and time. It also lets the user set a
 * new date and time, which Save writes to the job row until picking has ended.
 */
using System;
using DraneRex.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.OCPI
{
    /// <summary>Дата и время поставки заказа: по заказу и новые, заданные при комплектации.</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OCPIProcPageDelivery : ContentPage
    {
        OCPIProcModel _model;

        Smt_OCPIJob ProcData
        {
            get { return _model.ProcData; }
        }

        public OCPIProcPageDelivery()
        {
            InitializeComponent();
        }

        public void SetModel(OCPIProcModel model)
        {
            _model = model;
            ciDoc.CommentText = ProcData.DocID;
            ciClientName.CommentText = ProcData.ClientName;
            ciSupply.CommentText = ProcData.SupplyDateTimeStr;
            EnableDisable(true);
        }

        /// <summary>isReload - показать дату и время поставки сессии; после завершения они не меняются.</summary>
        public void EnableDisable(bool isReload)
        {
            if (isReload)
            {
                // The pickers are refilled from ProcData each time the page appears, so picker
                // changes that were not saved are dropped when the user leaves the tab.
                SupplyDate.Date = ProcData.NewSupplyDate;
                SupplyTime.Time = ProcData.NewSupplyTimeSpan;
            }
            SupplyDate.IsEnabled = !ProcData.IsEnded;
            SupplyTime.IsEnabled = !ProcData.IsEnded;
            btSave.IsVisible = !ProcData.IsEnded;
        }

        void OnSave(object sender, EventArgs e)
        {
            ProcData.NewSupplyDate = SupplyDate.Date;
            // The picked time is turned into an integer and stored as text, the same form that
            // IsNeedAgree compares against SupplyTime.
            ProcData.NewSupplyTime = ServiceFunc.TimeSpanToInt(SupplyTime.Time).ToString();
            _model.UpdateSupplyDateTimeBD();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            EnableDisable(true);
        }
    }
}
