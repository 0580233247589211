/*
 * Shows what the terminal still stores and lets the user delete each kind after a Yes/No
 * confirmation through MessageBox. Each delete action runs inside Delete, which records a success
 * in _isDeleted and then refreshes the process-data line. The flag goes to the exit handler once,
 * whether the user leaves by the page's back control or by the hardware back button.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Core;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Данные, хранящиеся на терминале: незавершённые данные процессов, загруженные справочники
    /// и изображения, вложения документов - с их удалением. Обработчик выхода получает true,
    /// если что-то удалено.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DataOutDlg : ContentPage
    {
        MainModel _model;
        EventHandler<bool> _onExitHandler;
        /// <summary>
        /// Set by any successful delete and never cleared, so the exit handler reports whether at
        /// least one deletion succeeded while the page was open.
        /// </summary>
        bool _isDeleted;

        public DataOutDlg(MainModel model, EventHandler<bool> onExitHandler)
        {
            _model = model;
            _onExitHandler = onExitHandler;
            InitializeComponent();
            ShowProcData();
        }

        void ShowProcData()
        {
            string procName;
            // This runs again after every confirmed delete, so once process data is gone its
            // delete button disables itself.
            bool isPersist = _model.IsPersistOldProcData(out procName);
            ciProc.CommentText = isPersist ? procName : "Нет";
            btDelProc.IsEnabled = isPersist;
        }

        /// <summary>
        /// Удаление после подтверждения пользователя
        /// </summary>
        void Delete(string what, Action delete)
        {
            MessageBox.Show($"Удалить {what} с терминала?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev != DialogResult.Yes)
                    return;
                try
                {
                    delete();
                    // Set only after delete() returns. An exception skips it and is reported, but
                    // the process-data line is refreshed either way.
                    _isDeleted = true;
                }
                catch (Exception ex)
                {
                    ErrorHandler.Report(ex);
                }
                ShowProcData();
            });
        }

        void OnDelProc(object sender, EventArgs e)
        {
            Delete("данные всех процессов", _model.DeleteAllOldProcData);
        }

        void OnDelBase(object sender, EventArgs e)
        {
            Delete("загруженные справочники и изображения", () =>
            {
                _model.DeleteBaseBD(null);
                _model.DeleteImages();
            });
        }

        void OnDelIns(object sender, EventArgs e)
        {
            Delete("вложения документов", _model.InsertionDocDeleteAll);
        }

        void OnBack(object sender, EventArgs e)
        {
            Exit();
        }

        protected override bool OnBackButtonPressed()
        {
            Exit();
            return true;
        }

        void Exit()
        {
            // Clearing the handler turns a second back press into a no-op, so the caller hears
            // about the exit only once.
            if (_onExitHandler != null)
            {
                _onExitHandler(this, _isDeleted);
                _onExitHandler = null;
            }
        }
    }
}
