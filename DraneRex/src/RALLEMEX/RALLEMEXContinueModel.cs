/*
 * Wraps a RALLEMEXModel for the continue step, passing the model and its ProcData to the base. It
 * exposes two ProcData flags, image loading and place control, as read-only properties.
 */
using DraneRex.Objects;

namespace DraneRex.RALLEMEX
{
    public class RALLEMEXContinueModel : PROCModelContinue
    {
        public RALLEMEXModel RALLEMEXModel { get; }
        public bool IsWithImage
        {
            get {return RALLEMEXModel.ProcData.IsLoadImage;}
        }

        public bool IsByPG
        {
            get {return RALLEMEXModel.ProcData.IsPlaceControl;}
        }

        public RALLEMEXContinueModel(RALLEMEXModel model) : base(model, model.ProcData)
        {
            RALLEMEXModel = model;
        }
    }
}
