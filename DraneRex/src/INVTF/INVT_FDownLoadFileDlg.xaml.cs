/*
 * Ends a file-based count. OnFile writes the count to result files and OnServer sends it. Only
 * after either succeeds does Done delete the job from the device and report true to the owner's
 * handler. Cancel and Back report false and keep the job. The info panel follows the file-work
 * type, with 1 giving the JSON description.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;

namespace DraneRex.INVTF
{
    /// <summary>
    /// Выгрузка завершённой инвентаризации в файлы журнала и спецификации (их формат описан на странице) или передача
    /// на сервер; выгруженная сессия удаляется из устройства, и обработчик получает true.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVT_FDownLoadFileDlg : ContentPage
    {
        INVT_FModel _model;
        EventHandler<bool> _onClose;

        public INVT_FDownLoadFileDlg(INVT_FModel model, EventHandler<bool> onClose)
        {
            _model = model;
            _onClose = onClose;
            InitializeComponent();
            InfoView.Content = UserSettings.GetFileWorkType() == 1 ? new INVT_FInfoJSONCtrl() : (View)new INVT_FInfoTxtCtrl();
            // The server option is hidden in file-work mode.
            btServer.IsVisible = !MainActivity.Instance.IsFileWork;
        }

        void OnFile(object sender, EventArgs e)
        {
            try
            {
                _model.SaveToFiles(_model.ProcData, DateTime.Now);
            }
            catch (Exception ex)
            {
                ErrorHandler.Report(ex);
                // A failed write reports the error and returns before Done, so the job stays in
                // the device.
                return;
            }
            MessageBox.Show("Результаты инвентаризации выгружены в файлы.", "Инвентаризация", MessageBoxButtons.OK, MessageBoxIcon.Information, (sndr, ev) => Done());
        }

        void OnServer(object sender, EventArgs e)
        {
            _model.SendProcessDataSRV(_model.ProcData, false, (sndr, ev) =>
            {
                // The job is deleted only when the send marked it as sent; a failed send leaves it
                // in the device.
                if (_model.ProcData.IsSended)
                    Done();
            });
        }

        void Done()
        {
            _model.DeleteProcDB(_model.ProcData.JobID);
            _onClose(this, true);
        }

        void OnCancel(object sender, EventArgs e)
        {
            _onClose(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            _onClose(this, false);
            return true;
        }
    }
}
