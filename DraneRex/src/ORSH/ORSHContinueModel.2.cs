/*
 * Supplies the texts for the start screen of a shipment job, chosen by the document type and
 * acceptance state of the job data held by ORSHModel. Documents of type "OC" get client-order
 * wording, with separate wording once the order is accepted. Every other type is treated as a
 * supplier order.
 */
using DraneRex.Objects;
using DraneRex.Core;

namespace DraneRex.ORSH
{
    public partial class ORSHContinueModel : PROCModelContinue
    {
        /// <summary>
        /// Модель главного окна
        /// </summary>
        private MainModel MainModel => ORSHModel.MainModel;
        /// <summary>
        /// Срок прибытия заказа
        /// </summary>
        public string DeliveryTimeStr => ORSHModel.ProcData.DeliveryTimeStr;
        /// <summary>
        /// Текст заголовка
        /// </summary>
        public string HeaderText
        {
            get
            {
                // The header puts the document ID on a second line after a CRLF break.
                if (ORSHModel.ProcData.DocType == "OC")
                {
                    if (!ORSHModel.ProcData.IsOCAccepted)
                        return "Отгрузка товаров по заказу от клиента\r\n" + ORSHModel.ProcData.DocID;
                    else
                        return "Подтверждение отгрузки товаров по заказу от клиента\r\n" + ORSHModel.ProcData.DocID;
                } 
                else
                    return "Отгрузка товаров по заказу поставщику\r\n" + ORSHModel.ProcData.DocID;
            }
        }

        /// <summary>
        /// Текст кнопки подтверждения ознакомления с документом
        /// </summary>
        public string LabelText
        {
            get
            {
                if (ORSHModel.ProcData.DocType == "OC") 
                {
                    if(!ORSHModel.ProcData.IsOCAccepted)
                        return "Приступить к отгрузке товаров по заказу от клиента?";
                    else
                        return "Приступить к подтверждению отгрузки товаров по заказу от клиента?";
                }
                else
                    return "Приступить к отгрузке товаров по заказу поставщику?";
            }
        }
        /// <summary>
        /// Контрагент заявки
        /// </summary>
        public string ClientName => ORSHModel.ProcData.ClientNameFull;

        /// <summary>
        /// The status is shown only for "OC" documents and only when the version check on MainModel
        /// passes.
        /// </summary>
        public bool IsShowStatus => MainModel.IsValidZentemexVersion("1.48") && ORSHModel.ProcData.DocType == "OC";

        public ORSHContinueModel(ORSHModel model)
            :base(model, model.ProcData)
        {
            // The base class receives the model with its ProcData through the constructor chain,
            // and this class keeps its own typed reference for the shipment-specific properties.
            ORSHModel = model;
        }
    }
}
