/*
 * Continue-screen model for IWTO. It reads the destination store name, and the document number
 * used in its header, from the wrapped model's ProcData.
 */
using DraneRex.Core;
using SQLite;
using Xamarin.Forms;
using DraneRex.Objects;

namespace DraneRex.IWTO
{
    public partial class IWTOContinueModel : PROCModelContinue
    {
        MainModel MainModel
        {
            get
            {
                return this.IWTOModel.MainModel;
            }
        }

        #region Public Properties
        public string NameStoreTo
        {
            get
            {
                return IWTOModel.ProcData.LocNameTo;
            }
        }

        public string HeaderText
        {
            get
            {
                // The header is a fixed caption, a CRLF, then DocID.
                return "Отгрузка перемещения по складскому требованию\r\n" + this.IWTOModel.ProcData.DocID;
            }
        }

        #endregion

        #region Constructors

        public IWTOContinueModel(IWTOModel model) 
            :base(model, model.ProcData)
        {
            // Must be set here, since MainModel and every public property read through IWTOModel.
            this.IWTOModel = model;
        }

        #endregion

    }
}
