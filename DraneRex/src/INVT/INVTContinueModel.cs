/*
 * Continue-dialog model for an inventory session. It adds a flag for a freshly created session and
 * derives the info panel's visibility and color from that flag and the session's strict-list
 * setting.
 */
using ScannerHT380KLib;

using Xamarin.Forms;

using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Droid;

namespace DraneRex.INVT
{
    public class INVTContinueModel : PROCModelContinue
    {
        public bool IsNew { get; private set; }

        public bool IsStrictList
        {
            get { return INVTModel.ProcData.IsStrictList; }
        }

        public bool IsShowInfo
        {
            get { return (IsNew && (!IsStrictList)); }
        }

        public INVTModel INVTModel
        {
            get { return PROCModel as INVTModel; }
        }

        public override Color ColorInfo
        {
            get { return IsNew ? BaseControl.BtDisableColor : BaseControl.MainColor; }
        }

        public INVTContinueModel(INVTModel model, bool isNew) : base(model, model.ProcData)
        {
            IsNew = isNew;
        }

        public override void Refresh()
        {
            base.Refresh();
            // After a refresh the session no longer counts as new. Only IsNew is announced, so
            // IsShowInfo and ColorInfo change without a notification of their own.
            IsNew = false;
            OnPropertyChanged("IsNew");
        }
    }
}
