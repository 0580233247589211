/*
 * Shows a quit confirmation page whose OK, Cancel and change-location buttons report
 * DialogResult.OK, Cancel or Retry to the handler passed in, and then drop that handler so the
 * caller hears at most one choice. The Back button is blocked, so the page can only close through
 * that handler. When MainActivity reports file work, the change-location button, the
 * current-location label and the data button are hidden. The data button opens a DataOutDlg
 * modally and pops it once that dialog reports back.
 */
using System;
using System.Net.Http;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Core;
using DraneRex.Droid;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Окно выхода - подтверждение выхода - варианты: выйти, выйти и сменить М.Х. , выгрузить данные
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuitDlg : ContentPage
    {
        private MainModel _model;

        /// <summary>
        /// Set to null after its first call, so a second tap on any choice button does nothing.
        /// </summary>
        private EventHandler<DialogResult> _onSelectHandler;            // Обработчик события выбора варианта


        public QuitDlg(MainModel model, EventHandler<DialogResult> onSelectHandler)
        {
            _model = model;
            _onSelectHandler = onSelectHandler;
            InitializeComponent();

            SizeChanged += OnSizeChanged;


            CurLoc.Text = "Текущее М.Х.: " + model.UserData.LocName;

            btChangeLoc.IsVisible = !MainActivity.Instance.IsFileWork;
            CurLoc.IsVisible = !MainActivity.Instance.IsFileWork;
            btData.IsVisible = !MainActivity.Instance.IsFileWork;

        }


        void OnSizeChanged(object sender, EventArgs e)
        {
            // Header size follows the stack width: a width of 500 gives a height of 80 and a width
            // of 240; in landscape the height is set to 0, which hides the header.
            Header.HeightRequest = MainStack.Width * 0.16;
            Header.WidthRequest = MainStack.Width * 0.48;
            if (MainStack.Width > MainStack.Height)
            {
                Header.HeightRequest = 0;
            }
        }

        //===
        // Событие "Нажата кнопка OK"
        //
        private void OnOK(object sender, EventArgs e)
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, DialogResult.OK);
                _onSelectHandler = null;
            }

        }

        //===
        // Событие "Нажата кнопка Отмена"
        //
        private void OnCancel(object sender, EventArgs e)
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, DialogResult.Cancel);
                _onSelectHandler = null;
            }
        }

        //===
        // Событие "Нажата кнопка Сменить местоположение"
        //
        private void OnChangeLoc(object sender, EventArgs e)
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, DialogResult.Retry);
                _onSelectHandler = null;

                // Runs after the handler, so the label shows the location name the model holds
                // once the handler has returned.
                CurLoc.Text = "Текущее М.Х.: " + _model.UserData.LocName;
            }
        }

        //===
        // Блокировка кнопки Back 
        //
        protected override bool OnBackButtonPressed()
        {
            // Запрет выхода - запрет события КНОПКА BACK
            return true;
        }

        private void OnData(object sender, EventArgs e)
        {
            // Окно экспорта
            DataOutDlg dlg = null;
            // The variable is declared before it is assigned so that the callback can capture it
            // and clear it.
            dlg = new DataOutDlg(_model,

                (object sndr, bool ev) =>
                {
                    // Pops the top modal page, which is the DataOutDlg pushed below.
                    Navigation.PopModalAsync();
                    dlg = null;
                });

            Navigation.PushModalAsync(dlg);


        }
    }
}
