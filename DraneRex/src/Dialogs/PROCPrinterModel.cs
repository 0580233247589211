using System;
using System.Collections.Generic;
using System.ComponentModel;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Droid;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Выбор принтера печати ценников/этикеток (PROCPintDlg): сетевой принтер места хранения или
    /// мобильный принтер этикеток; and the label template the mobile printer prints with.
    /// </summary>
    public class PROCPrinterModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        Dictionary<int, RadioButtonData> _optionsList;
        public Dictionary<int, RadioButtonData> OptionsList
        {
            get { return _optionsList; }
            set { _optionsList = value; NotifyPropertyChanged("OptionsList"); }
        }

        int _selectedIndex;
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value == _selectedIndex)
                    return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        public MainModel MainModel { get; private set; }

        public PROCPrinterModel(MainModel model)
        {
            MainModel = model;
            LoadData();
        }

        /// <summary>
        /// Key 0 is the location's network printer, key 1 the mobile label printer; the saved
        /// choice is selected.
        /// </summary>
        public void LoadData()
        {
            string netPrinter = MainModel.GetPricePrinter();
            string labelPrinter = UserSettings.PCTR.GetDefaultLabelPrinter();
            var height = MainActivity.BaseControl.MinSizeButton;
            _optionsList = new Dictionary<int, RadioButtonData>();
            _optionsList.Add(0, new RadioButtonData("Сетевой принтер: " + (string.IsNullOrEmpty(netPrinter) ? "не настроен" : netPrinter),
                !string.IsNullOrEmpty(netPrinter), height));
            _optionsList.Add(1, new RadioButtonData("Мобильный принтер этикеток: " + (string.IsNullOrEmpty(labelPrinter) ? "не настроен" : labelPrinter),
                !string.IsNullOrEmpty(labelPrinter), height));
            NotifyPropertyChanged("OptionsList");
            _selectedIndex = -1;
            SelectedIndex = UserSettings.PCTR.GetIsPrintOnLabelPrinter() ? 1 : 0;
        }

        public void Save()
        {
            UserSettings.PCTR.SetIsPrintOnLabelPrinter(SelectedIndex == 1);
        }

        /// <summary>
        /// Reads the label template of the process from the server and keeps it as the file the
        /// mobile label printer prints with (LabelData.SaveLabelFile). Only when printing on the
        /// mobile printer is chosen.
        /// </summary>
        public static void GetLabelData(MainModel model, string bo)
        {
            if (!UserSettings.PCTR.GetIsPrintOnLabelPrinter())
                return;
            string errorMessage = "Ошибка чтения файла этикеток с сервера приложений";
            // The process dialogs call this in their constructor: the reading's window opens once the dialog is shown, and
            // closing it closes the reading's window, not the dialog.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => model.TryConnectServer(true, (sndr1, isConnected) =>
            {
                if (!isConnected)
                    return;
                ModalWorker.Run<object, object[]>("Чтение файла этикеток", null, (sndr, ev) =>
                {
                    var res = TerminalNetConnector.ExecuteBO(bo, "GetLabelData", new Type[] { typeof(SmtLabelInfo) }, model.UserData.LocationId);
                    var info = res != null && res.Length > 0 ? res[0] as SmtLabelInfo : null;
                    if (info == null)
                        throw new BaseException("Файл этикеток отсутствует или пуст");
                    LabelData.SaveLabelFile(info);
                },
                (sndr, ev) =>
                {
                    if (ev.Error != null)
                        ErrorHandler.Report(new Exception(errorMessage, ev.Error));
                });
            }));
        }
    }
}
