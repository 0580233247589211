using Android.Views;
using DraneRex.Controls;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Droid;

namespace DraneRex.IWFR 
{    
    /// <summary>
    /// Диалог Информации
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWFRInfoDlg : ContentPage
    {
        /// <summary>
        /// Завершающая страница прихода
        /// </summary>
        IWFRProcPageEnd _parent;

        /// <summary>
        /// Строки задания
        /// </summary>
        ObservableCollection<IWFRSpecRow> SpecRows { get { return _parent.ParentDlg.SpecPage.SpecRows; } }

        /// <summary>
        /// текущий документ
        /// </summary>
        Smt_IWFRJob ProcData
        {
            // Reached through the parent chain on every read, so it is never cached here.
            get { return _parent.ParentDlg.IWFRProcModel.IWFRModel.ProcData; }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="parent">Страница контейнер</param>
        public IWFRInfoDlg(IWFRProcPageEnd parent)
        {
            // The parent must be set before the SpecRows reads below, which go through it.
            _parent = parent;//страница-контейнер
            InitializeComponent();//инициализируем компоненты на форме
            QtyArtLB.Text = SpecRows.Count().ToString();
            // Totals are recomputed once at construction and are not refreshed if the rows change
            // while the dialog is open.
            decimal qtyDoc = 0, qtyReal = 0, qtyDeviation = 0;
            foreach (IWFRSpecRow row in SpecRows)
            {
                qtyDoc += row.Quantity;//по документу
                qtyReal += row.QuantityScan;//фактически
                // The deviation can be negative, and over- and under-scans offset each other. For
                // example, rows of 5 ordered with 7 scanned and 4 ordered with 2 scanned sum to 0.
                qtyDeviation += (row.QuantityScan - row.Quantity);//отклонение
            }
            //заполняем
            QtyDocLB.Text = qtyDoc.ToString();
            QtyRealLB.Text = qtyReal.ToString();
            QtyDeviationLB.Text = qtyDeviation.ToString();
        }
        //Ок
        void OnOK(Object sender, EventArgs e)
        {
            // Closing is left to the parent page, which owns this dialog's navigation.
            _parent.CloseInfoDlg();
        }
        /// <summary>
        /// Нажата кнопка назад на аппарате
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _parent.CloseInfoDlg();
            return true;
        }
        /// <summary>
        /// Появление формы
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            //ежели хардварная клавиатура и еще есть кнопки с переходом на экран 
            if (MainActivity.Instance.IsHardwareKeys)
                btOK.Focus();//устанавливаем фокус на кнопки с переходом
            //подключение к событию нажатия кнопки
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }
        /// <summary>
        /// Отключение от формы
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            //отключение от события
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }
        public void OnKeyDown(object sender, Keycode keyCode)
        {
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
                _parent.CloseInfoDlg();
        }
    }
}
