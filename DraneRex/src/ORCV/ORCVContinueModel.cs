/*
 * Converts the job data of an ORCVModel into display strings and flags for the resume page. Each
 * property reads ProcData on every access instead of caching it, so the page's Refresh reflects
 * current values.
 */
using DraneRex.Core;
using DraneRex.Objects;
using Xamarin.Forms;

namespace DraneRex.ORCV
{
    public partial class ORCVContinueModel : PROCModelContinue
    {
        public ORCVModel ORCVModel { get; }

        /// <summary>
        /// The new modifier hides the base member, so code in this class resolves MainModel through
        /// the wrapped job model.
        /// </summary>
        new MainModel MainModel => ORCVModel.MainModel;

        public ORCVContinueModel(ORCVModel model) : base(model, model.ProcData)
        {
            ORCVModel = model;
        }

        public string DeliveryTimeStr
        {
            get
            {
                var rez = ORCVModel.ProcData.SupplyDateTimeStr;
                return !string.IsNullOrEmpty(rez) ? rez : "Не задано";
            }
        }

        public bool IsMultiOR => ORCVModel.ProcData.IsMultiOR;
        public bool IsOneOR => !IsMultiOR;
        

        public string HeaderText
        {
            get
            {
                if (IsMultiOR)
                    return $"Приём товаров по группе заказов ({ORCVModel.ProcData.CountOR})";
                return "Приём товаров по заказу\r\n" + ORCVModel.ProcData.DocID;
            }
        }
        public ImageSource StatusImage => ServiceFunc.GetImageSource(ORCVModel.ProcData.State);
        public string StatusName => ServiceFunc.GetStatusName(ORCVModel.ProcData.State);
        public string ClientName => ORCVModel.ProcData.ClientName;

        /// <summary>
        /// Only a single-order job can show a supplier document, and it needs either a DocWEUIID or
        /// a non-empty DocsSupply list.
        /// </summary>
        public bool IsWE => IsOneOR && (!string.IsNullOrEmpty(ORCVModel.ProcData.DocWEUIID) || ORCVModel.ProcData.DocsSupply != null && ORCVModel.ProcData.DocsSupply.Count > 0);
        /// <summary>
        /// Anything other than type "WE" returns the UPD label, including when IsWE is false.
        /// TypeWEUI has the opposite default: a null type gives UPD here and the supplier-invoice
        /// label there.
        /// </summary>
        public string NameTypeWEUI => IsWE && ORCVModel.ProcData.DocWEUIType == "WE" ? "Накл. поставщика" : "УПД";
        public string NameWE
        {
            get
            {
                // With two or more supply documents, only their count is shown. Otherwise a
                // supplier ID of "123" and DocWEUIID "456" give "123 (456)", and without the ID
                // only the DocWEUIID appears.
                if (ORCVModel.ProcData.DocsSupply != null && ORCVModel.ProcData.DocsSupply.Count > 1)
                {
                    return "документов: " + ORCVModel.ProcData.DocsSupply.Count;
                }
                else
                {
                    return !string.IsNullOrEmpty(ORCVModel.ProcData.DocSupplID) ? ORCVModel.ProcData.DocSupplID + " (" + ORCVModel.ProcData.DocWEUIID + ")" : ORCVModel.ProcData.DocWEUIID;
                }
            }
        }
        public string TypeWEUI => ORCVModel.ProcData.DocWEUIType == "UI" ? "УПД" : "Накладная поставщика";
        public bool IsNotCheckORQty => ORCVModel.ProcData.IsNotCheckORQty;
    }
}
