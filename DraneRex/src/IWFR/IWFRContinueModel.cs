/*
 * Backs the continue step of a receiving session. The constructor hands the receiving model and
 * its process data to the base, and HeaderText puts the document ID on a line under a fixed
 * caption.
 */
using DraneRex.Core;
using SQLite;
using Xamarin.Forms;
using DraneRex.Objects;

namespace DraneRex.IWFR
{
    public partial class IWFRContinueModel : PROCModelContinue
    {
        public IWFRModel IWFRModel { get; }

        MainModel MainModel
        {
            get
            {
                // Resolves through IWFRModel on every read, so it follows whatever MainModel that
                // model holds at the time.
                return this.IWFRModel.MainModel;
            }
        }

        #region Public Properties
        /// <summary>
        /// The document ID goes on a second line.
        /// </summary>
        public string HeaderText
        {
            get
            {
                return "Приём перемещения по накладной на перемещение\r\n" + this.IWFRModel.ProcData.DocID;
            }
        }

        #endregion

        #region Constructors

        public IWFRContinueModel(IWFRModel model) 
            :base(model, model.ProcData)
        {
            this.IWFRModel = model;
        }

        #endregion

    }
}
