/*
 * Supplies the text and flags for the confirmation step before an alcohol count starts, reading
 * them live from the job data of the ALCCModel passed to the constructor. The header, the
 * instruction label and the label color all depend on whether the job follows a TTN. The label and
 * its color change together, so Refresh and the label getter both raise a change for InfoColor.
 */
using DraneRex.Controls;
using DraneRex.Objects;
using Xamarin.Forms;

namespace DraneRex.ALCC
{
    public partial class ALCCContinueModel : PROCModelContinue
    {
        private MainModel MainModel
        {
            get { return ALCCModel.MainModel; }
        }

        public string FSRARID
        {
            get { return ALCCModel.ProcData.FSRARID; }
        }

        public string DeliveryTimeStr
        {
            get
            {
                var time = ALCCModel.ProcData.SupplyDateTimeStr;
                // SupplyDateTimeStr is empty when the job has no supply date, and that case is
                // replaced by a fixed not-set placeholder.
                if (string.IsNullOrEmpty(time)) return "Не задано";
                return time;
            }
        }

        public bool IsFSRARID
        {
            get { return !string.IsNullOrEmpty(FSRARID); }
        }

        public bool IsByOR
        {
            get { return ALCCModel.ProcData.IsByOR; }
        }

        public string HeaderText
        {
            get
            {
                // There are three cases: a TTN id that is not positive gives a plain question, a
                // loaded TTN header adds its WbRegID, and a TTN id without a loaded header gives a
                // generic TTN wording.
                if (ALCCModel.ProcData.GLIDTTN <= 0) return $"Приступить к подсчёту алкоголя?";
                if (ALCCModel.ProcData.TTNHeader != null)
                    return $"Приступить к подсчёту алкоголя на основании ТТН № \"{ALCCModel.ProcData.TTNHeader.WbRegID}\" ?";
                return
                    $"Приступить к подсчёту алкоголя на основании ТТН ЕГАИС ?";
            }
        }

        public string ORData
        {
            get
            {
                if (!IsByOR) return string.Empty;
                return ALCCModel.ProcData.ORID;
            }
        }

        public string LabelText
        {
            get
            {
                // Reading the label also raises a change for InfoColor, which keeps the warning
                // color in step with the text built below.
                OnPropertyChanged("InfoColor");
                var res =
                    "При подсчете сначала просканировать (ввести вручную) EAN код товара, затем код алкогольной марки";
                if (ALCCModel.ProcData.IsByTTN)
                {
                    // If the TTN lets the mark code be matched on its own, only the mark is
                    // scanned. Otherwise the TTN's message is appended, and InfoColor turns orange
                    // in the same case.
                    if (ALCCModel.ProcData.IsTTNUniqueArtAlccode)
                        return "При подсчете сканируется только код алкогольной марки";
                    else
                        res += $"\n{ALCCModel.ProcData.MsgTTNUniqueArtAlccode}";
                    return res;
                }

                if (ALCCModel.ProcData.IsInputQr && ALCCModel.ProcData.TTNHeader == null)
                {
                    res += ", далее серию и номер акцизной марки (DataMatrix код).";
                }
                return res;
            }
        }
        public Color InfoColor
        {
            get
            {
                if (ALCCModel.ProcData.IsByTTN && !ALCCModel.ProcData.IsTTNUniqueArtAlccode)
                    return System.Drawing.Color.Orange;
                return BaseControl.BtDisableColor;
            }
        }

        public ALCCContinueModel(ALCCModel model) : base(model, model.ProcData)
        {
            ALCCModel = model;
        }

        public override void Refresh()
        {
            base.Refresh();
            OnPropertyChanged("InfoColor");
        }
    }
}
