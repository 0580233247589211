/*
 * WIWO job record that turns flat ID and name fields into objects and classifies the job by
 * operation ID. Operation, Zone, PriceType and Client each keep a cached instance that is rebuilt
 * only when its source fields no longer match, so repeated reads return the same object until a
 * field changes. The static Is...Oper checks map fixed operation IDs to kinds and are used both by
 * the flags here and by WIWOContinueModel. ResetSaleExtData puts price type and client back to
 * their unset IDs and drops both caches.
 */
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.WIWO
{
	public partial class Smt_WIWOJob : Smt_Job
    {
        public Smt_Operation Operation 
        { 
            get 
            {
                // Any mismatch in ID, name or user-op ID rebuilds the cached operation; otherwise
                // the same instance is returned.
                if (this._oper == null || this.OperID != this._oper.ID || this.OperName != this._oper.Title || this.UserOp != this._oper.UserOpID)
                {
                    this._oper = new Smt_Operation { ID = this.OperID, Title = this.OperName };
                }
                // Unless UserOp is -1, a new Smt_UserOp is attached on every read, even when the
                // cached operation is reused.
                if (this.UserOp != -1)
                {
                    this._oper.UserOp = new Smt_UserOp { ID = this.UserOp, Title = this.UserOpName, SysOp = this.OperID };
                }
                return this._oper; 
            } 
        }
        public SmtProductZone Zone
        {
            get
            {
                if (this._zone == null || this.ZoneID != this._zone.ZoneId || this.ZoneName != this._zone.ZoneName)
                {
                    this._zone = new SmtProductZone(this.ZoneID, this.ZoneName);
                }
                return this._zone;
            }
        }
        public Smt_PriceType PriceType
        {
            get
            {
                if (this._priceType == null || this.PriceTypeID != this._priceType.ID || this.PriceTypeName != this._priceType.Name)
                {
                    this._priceType = new Smt_PriceType { ID = this.PriceTypeID, Name = this.PriceTypeName };
                }
                return this._priceType;
            }
        }
        public Smt_Client Client
        {
            get
            {
                if (this._client == null || this.ClientID != this._client.ID || this.ClientName != this._client.Name)
                {
                    this._client = new Smt_Client { ID = this.ClientID, Name = this.ClientName };
                }
                return this._client;
            }
        }
        /// <summary>
        /// With a user operation both names are joined by " . "; for example OperName "A" and
        /// UserOpName "B" give "A . B".
        /// </summary>
        public string FullOpName
        {
            get
            {
                if (this.UserOp != -1)
                {
                    return this.OperName + " . " + this.UserOpName;
                }
                return this.OperName;
            }
        }
        public bool IsZonePersist
        {
            get
            {
                return this.Zone != null;
            }
        }
        public bool IsMoveOp
        {
            get
            {
                return IsMoveOper(this.Operation);
            }    
        }
        public bool IsProdOp
        {
            get
            {
                return IsProductOper(this.Operation);
            }
        }
        public bool IsPackingOp
        {
            get
            {
                return IsPackingOper(this.Operation);
            }
        }
        public bool IsSaleOp
        {
            get
            {
                return IsSaleOper(this.Operation);
            }
        }
        public bool IsClientOp
        {
            get
            {
                return IsClientOper(this.Operation);
            }
        }
        /// <summary>
        /// Requires both a move operation and WithLocTo.
        /// </summary>
        public bool IsShowLoc
        {
            get
            {
                return this.IsMoveOp && this.WithLocTo;
            }
        }
        public bool IsShowOrderNum
        {
            get
            {
                // Same -2 test as IsClientOper; reading Operation may rebuild the cached operation
                // first.
                return this.Operation.ID == -2;
            }
        }

        /// <summary>
        /// IDs 4 and 5 count as move operations; every other ID returns false.
        /// </summary>
        public static bool IsMoveOper(Smt_Operation oper)
        {
            if (oper.ID == 4 || oper.ID == 5)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// IDs 12, 13 and 18 count as product operations.
        /// </summary>
        public static bool IsProductOper(Smt_Operation oper)
        {
            if (oper.ID == 12 || oper.ID == 13 || oper.ID == 18)
            {
                return true;
            }
            return false;
        }

        public static bool IsSaleOper(Smt_Operation oper)
        {
            return oper.ID == 1;
        }

        public static bool IsIncomeReturnOper(Smt_Operation oper)
        {
            return oper.ID == 2;
        }

        /// <summary>
        /// Packing and client kinds use negative IDs, -3 and -2.
        /// </summary>
        public static bool IsPackingOper(Smt_Operation oper)
        {
            return oper.ID == -3;
        }

        public static bool IsClientOper(Smt_Operation oper)
        {
            return oper.ID == -2;
        }

        /// <summary>
        /// Price type goes to -1 and client to -2, the values for which IsByPriceType (ID &gt;= 0)
        /// and IsByClient (ID != -2) in WIWOContinueModel return false. Nulling the caches makes
        /// the next read rebuild from these fields.
        /// </summary>
        public void ResetSaleExtData()
        {
            this.PriceTypeID  = -1;
            this.PriceTypeName  = string.Empty;
            this.ClientID  = -2;
            this.ClientName  = string.Empty;
            this._priceType = null;
            this._client = null;
        }
        #region override
        public override string InfoStr
        {
            get
            {
                // Operation name and GUID are joined into one sentence-style text.
                return string.Format("Произвольный подсчёт по операции {0}.", this.OperName) + string.Format(" GUID: {0}.", this.GUID);
            }
        }
        #endregion

    }
}
