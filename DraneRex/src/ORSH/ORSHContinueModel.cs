/*
 * Supplies display data for the screen that offers to start or resume a shipment document, reading
 * everything from the ORSHModel process data.
 */
using DraneRex.Dialogs;
using DraneRex.Objects;

namespace DraneRex.ORSH
{
    public class ORSHContinueModel : PROCModelContinue
    {
		private MainModel MainModel { get { return ORSHModel.MainModel; } }
		public string DeliveryTimeStr { get { return ORSHModel.ProcData.DeliveryTimeStr; } }
		public string HeaderText
		{
			get
			{
				// Three texts are possible. An "OC" document that is accepted shows a confirmation
				// header, an "OC" document that is not accepted shows a customer-order header, and
				// any other type shows a supplier-order header.
				return ORSHModel.ProcData.DocType == "OC" ?
				ORSHModel.ProcData.IsOCAccepted ? $"Подтверждение отгрузки товаров по заказу от клиента\r\n{ORSHModel.ProcData.DocID}" :
				$"Отгрузка товаров по заказу от клиента\r\n{ORSHModel.ProcData.DocID}" :
				$"Отгрузка товаров по заказу поставщику\r\n{ORSHModel.ProcData.DocID}";
			}
		}
		public string LabelText
		{
			get
			{
				return ORSHModel.ProcData.DocType == "OC" ?
				ORSHModel.ProcData.IsOCAccepted ? $"Приступить к подтверждению отгрузки товаров по заказу от клиента?" :
				$"Приступить к отгрузке товаров по заказу от клиента?" :
				$"Приступить к отгрузке товаров по заказу поставщику?";
			}
		}
		public string ClientName { get { return ORSHModel.ProcData.ClientNameFull; } }
		public ORSHModel ORSHModel { get; }
        public bool IsShowStatus
        {
            // The status is shown only for "OC" documents and only when the version check passes.
            get { return MainModel.IsValidZentemexVersion("1.48") && ORSHModel.ProcData.DocType == "OC"; }
        }

        public ORSHContinueModel(ORSHModel model) : base(model, model.ProcData)
		{
			ORSHModel = model;
		}
    }
}
