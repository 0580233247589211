/*
 * Wraps an inventory process model for the continue list, exposing it typed and colouring its
 * entry with the disabled colour while it is flagged new; Refresh clears that flag and raises a
 * change notification.
 */
using Xamarin.Forms;

namespace DraneRex.INVTF
{
	public class INVTFContinueModel: DraneRex.Objects.PROCModelContinue
	{
		public bool IsNew 
		{
			get;
			private set;
		}
		
		public INVT_FModel INVTFModel 
		{
			get
			{
				return PROCModel as INVT_FModel;
			}
		}
		
		public override Color ColorInfo
		{
			get
			{
				if (IsNew)
                    return Controls.BaseControl.BtDisableColor;
				return Controls.BaseControl.MainColor;
			}
		}
		
		public INVTFContinueModel(INVT_FModel model, bool isNew): base(model, model.ProcData)
		{
			IsNew = isNew;
		}
		
		public override void Refresh() 
		{ 
			base.Refresh();
			IsNew = false;
			OnPropertyChanged("IsNew");
		}
	}
}
