/*
 * Wraps an INVT_FModel for the continue screen. ColorInfo shows the disabled-button color while
 * the session is marked new, and the main color once the first refresh clears that flag.
 */
using DraneRex.Core;
using SQLite;
using Xamarin.Forms;
using DraneRex.Objects;
using DraneRex.Controls;

namespace DraneRex.INVTF
{
    public class INVTFContinueModel : PROCModelContinue
    {
        public INVT_FModel INVTFModel
        {
            get
            {
                // Yields null if PROCModel holds some other model type.
                return this.PROCModel as INVT_FModel;
            }
        }
        
        public override Color ColorInfo
        {
            get
            {
                if (IsNew)
                    return BaseControl.BtDisableColor;
                return BaseControl.MainColor;
            }
        }

        #region Constructors

        public INVTFContinueModel(INVT_FModel model, bool isNew) 
            :base(model, model.ProcData)
        {
            IsNew = isNew;
        }
        public override void Refresh()
        {
            base.Refresh();
            // Clearing the flag after the base refresh moves ColorInfo from the disabled-button
            // color to the main color.
            this.IsNew = false;
            this.OnPropertyChanged("IsNew");
        }
        #endregion

    }
}
