/*
 * Exposes read-only display values for the goods-receipt continuation screen, each read from
 * ORCVModel.ProcData: delivery time, header text, status, client name and the supplier document
 * shown for a single order. The constructor stores the model in ORCVModel, which every one of
 * these properties dereferences.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Droid;
using DraneRex.Objects;
using Xamarin.Forms;

namespace DraneRex.ORCV
{
    public partial class ORCVContinueModel : PROCModelContinue
    {
        private MainModel MainModel => ORCVModel.MainModel;

        public string DeliveryTimeStr
        {
            get
            {
                var supplyDtStr = ORCVModel.ProcData.SupplyDateTimeStr;
                // A null or empty supply date string shows "Не задано" instead of a blank.
                if (string.IsNullOrEmpty(supplyDtStr)) return "Не задано";
                return supplyDtStr;
            }
        }

        public bool IsMultiOR => ORCVModel.ProcData.IsMultiOR;
        public bool IsOneOR => !IsMultiOR;

        public string HeaderText
        {
            get
            {
                // In group mode the header shows the order count. Otherwise it shows the single
                // DocID on a new line.
                if (IsMultiOR)
                    return $"Приём товаров по группе заказов ({ORCVModel.ProcData.CountOR})";
                return $"Приём товаров по заказу\r\n{ORCVModel.ProcData.DocID}";
            }
        }

        public ImageSource StatusImage { get { return ORCVModel.ProcData.State.GetImageSource(); } }
        public string StatusName => ORCVModel.ProcData.State.GetStatusName();
        public string ClientName => ORCVModel.ProcData.ClientName;

        /// <summary>
        /// A supplier document applies only to a single order. It counts when either DocWEUIID is
        /// set or DocsSupply has at least one entry.
        /// </summary>
        public bool IsWE => IsOneOR && (!string.IsNullOrEmpty(ORCVModel.ProcData.DocWEUIID) || (ORCVModel.ProcData.DocsSupply != null && ORCVModel.ProcData.DocsSupply.Count > 0));
        /// <summary>
        /// The label is "Накл. поставщика" only when IsWE holds and the type is exactly "WE". Every
        /// other case, including no document at all, gives "УПД".
        /// </summary>
        public string NameTypeWEUI => IsWE && ORCVModel.ProcData.DocWEUIType == "WE" ? "Накл. поставщика" : "УПД";

        public string NameWE
        {
            get
            {
                // Several supplier documents show only their count. One document with a supplier
                // id shows both ids. Otherwise only DocWEUIID is shown, which may be empty.
                if (ORCVModel.ProcData.DocsSupply != null && ORCVModel.ProcData.DocsSupply.Count > 1)
                    return $"документов: {ORCVModel.ProcData.DocsSupply.Count}";

                if (!string.IsNullOrEmpty(ORCVModel.ProcData.DocSupplID))
                    return $"{ORCVModel.ProcData.DocSupplID} ({ORCVModel.ProcData.DocWEUIID})";

                return ORCVModel.ProcData.DocWEUIID;
            }
        }

        /// <summary>
        /// Unlike NameTypeWEUI, this tests for "UI" and falls back the other way, to the
        /// supplier-invoice label.
        /// </summary>
        public string TypeWEUI => ORCVModel.ProcData.DocWEUIType == "UI" ? "УПД" : "Накладная поставщика";

        public ORCVContinueModel(ORCVModel model) : base(model, model.ProcData)
        {
            ORCVModel = model;
        }
    }
}
