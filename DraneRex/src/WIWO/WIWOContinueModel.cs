/*
 * Continue-screen model for a WIWO job that decides which detail rows apply and supplies their
 * texts, reading everything from WIWOModel.ProcData on each access. Zone, destination and order
 * flags follow the operation kind from Smt_WIWOJob. The price type and client flags also require
 * WIWOModel.IsSaleExt.
 */
using DraneRex.Objects;

namespace DraneRex.WIWO
{
    public partial class WIWOContinueModel : PROCModelContinue
    {
        private MainModel MainModel
        {
            get
            {
                return this.WIWOModel.MainModel;
            }
        }
        public bool IsByZone
        {
            get
            {
                return Smt_WIWOJob.IsProductOper(this.WIWOModel.ProcData.Operation);
            }
        }
        public string NameZone
        {
            get
            {
                return this.WIWOModel.ProcData.ZoneName;
            }
        }
        public string NameOper
        {
            get
            {
                return this.WIWOModel.ProcData.FullOpName;
            }
        }
        public bool IsByLocTo
        {
            get
            {
                return Smt_WIWOJob.IsMoveOper(this.WIWOModel.ProcData.Operation);
            }
        }
        public string NameLocTo
        {
            get
            {
                return this.WIWOModel.ProcData.LocToName;
            }
        }
        public bool IsByOrder
        {
            get
            {
                // Same -2 test as Smt_WIWOJob.IsClientOper, but on OperID directly without
                // building the Operation object.
                return this.WIWOModel.ProcData.OperID == -2;
            }
        }
        public string NameOrder
        {
            get
            {
                return this.WIWOModel.ProcData.OrderNum;
            }
        }
        public bool IsByPriceType
        {
            get
            {
                // Needs a sale operation, IsSaleExt and a price type ID of 0 or more; after
                // ResetSaleExtData the ID is -1, so this gives false.
                return Smt_WIWOJob.IsSaleOper(this.WIWOModel.ProcData.Operation) && this.WIWOModel.IsSaleExt && 
                        this.WIWOModel.ProcData.PriceType != null && this.WIWOModel.ProcData.PriceType.ID >= 0;
            }
        }
        public bool IsByClient
        {
            get
            {
                // Only sale and income-return operations qualify.
                if (Smt_WIWOJob.IsSaleOper(this.WIWOModel.ProcData.Operation) || Smt_WIWOJob.IsIncomeReturnOper(this.WIWOModel.ProcData.Operation))
                {
                    if (this.WIWOModel.IsSaleExt && this.WIWOModel.ProcData.Client != null)
                    {
                        // Only client ID -2 counts as unset, so IDs such as -1 or 0 still return
                        // true.
                        return this.WIWOModel.ProcData.Client.ID != -2;
                    }
                }
                return false;
            } 
        }
        public string PriceTypeName
        {
            get
            {
                return this.WIWOModel.ProcData.PriceTypeName;
            }
        }
        public string ClientName
        {
            get
            {
                return this.WIWOModel.ProcData.ClientName;
            }
        }

        public WIWOContinueModel(WIWOModel model) : base(model, model.ProcData)
        {
            this.WIWOModel = model;
        }
    }
}
