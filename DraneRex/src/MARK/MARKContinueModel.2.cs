/*
 * Continue-screen model for mark counting. It passes document flags and names through from the
 * wrapped model's ProcData, and turns the document type into a description line.
 */
using DraneRex.Core;
using SQLite;
using Xamarin.Forms;
using DraneRex.Objects;

namespace DraneRex.MARK
{
    public partial class MARKContinueModel : PROCModelContinue
    {
        MainModel MainModel
        {
            get
            {
                return this.MARKModel.MainModel;
            }
        }


        #region Public Properties
        
        public string LabelText
        {
            get
            {
                // Fixed hint: scan or type the mark code first, then the product EAN.
                return "При подсчете сначала сканировать (ввести вручную) код марки, затем EAN код товар.";
            }
        }

        public bool IsByDoc
        {
            get
            {
                return MARKModel.ProcData.IsByDoc;
            }
        }

        public string NameDocProc
        {
            get
            {
                return MARKModel.ProcData.NameDocProc;
            }
        }

        public bool IsCreateBeforeUIDoc
        {
            get
            {
                return MARKModel.ProcData.IsCreateBeforeUIDoc;
            }
        }

        public bool IsShowDocInfo
        {
            get
            {
                return MARKModel.ProcData.IsShowDocInfo;
            }
        }
        
        public string DocText
        {
            get
            {
                // Tests run in order, so a UI document counted before acceptance is caught before
                // the plain UI case. For example, DocType "UI" with IsCreateBeforeUIDoc true gives
                // the before-acceptance text, and any unlisted type gives the unknown-document
                // text.
                if(MARKModel.ProcData.DocType == "WE")
                    return ("На основании накладной поставщика");
                if(MARKModel.ProcData.DocType == "IW")
                    return ("На основании накладной на перемещение");
                if(MARKModel.ProcData.DocType == "UI" && IsCreateBeforeUIDoc)
                    return ("Подсчёт до приёма УПД на приход");
                if(MARKModel.ProcData.DocType == "UI")
                    return ("На основании УПД на приход");
                return ("На основании неизвестного документа");
            }
        }

        #endregion

        #region Constructors

        public MARKContinueModel(MARKModel model) 
            :base(model, model.ProcData)
        {
            // Must be set here, as MainModel and every public property except LabelText read
            // through MARKModel.
            MARKModel = model;
        }

        #endregion

    }
}
