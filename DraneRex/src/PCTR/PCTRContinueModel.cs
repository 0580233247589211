/*
 * Continue-screen model for the PCTR process that keeps the owning PCTRModel, hands it and its
 * ProcData to the base constructor, and exposes two flags read live from that ProcData.
 */
using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Objects;

namespace DraneRex.PCTR
{
    public partial class PCTRContinueModel : PROCModelContinue
	{
        public bool IsWithImage
        {
            get
            {
                return this.PCTRModel.ProcData.IsLoadImage;
            }
        }
        public bool IsWithRemain
        {
            get
            {
                return this.PCTRModel.ProcData.IsByRemain;
            }
        }
        public PCTRContinueModel(PCTRModel model) : base(model, model.ProcData)
        {
            this.PCTRModel = model;
        }
    }
}
