using Xamarin.Forms;
using DraneRex.Objects;

namespace DraneRex.ORCV_IWFR
{
    /// <summary>
    /// What the two receiving processes (ORCVModel, IWFRModel) do alike beyond PROCJobModel: the server's OrderReceiveBO.
    /// </summary>
    public abstract class ReceiveModel<TJob> : PROCJobModel<TJob> where TJob : Smt_Job, new()
    {
        protected ReceiveModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        public override string BO
        {
            get { return "OrderReceiveBO"; }
        }
    }
}
