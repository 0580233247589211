/*
 * Wraps an inventory model, passing it and its ProcData to the base continue-model.
 */
using DraneRex.Objects;

namespace DraneRex.OINV
{
    public class OINVContinueModel : PROCModelContinue
    {
        public OINVContinueModel(OINVModel model) : base(model, model.ProcData)
        {
        }

    }
}
