using DraneRex.Droid;
using DraneRex.Objects;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Выбор документов
    /// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DocSelectDlg : ContentPage
    {
        /// <summary>
        /// Обработчик нажатия кнопки выбора 
        /// </summary>
        EventHandler<Smt_Doc> _onSelectHandler;
        /// <summary>
        /// Выбранный элемент
        /// </summary>
        Objects.Smt_Doc _selectedItem;
        //Ранее выделенная ячейка
        ViewCell _oldCell;
        /// <summary>
        /// Получить массив строк 
        /// </summary>
        public ObservableCollection<Objects.Smt_Doc> DocRows
        {
            // Returns null if ItemsSource holds any other collection type.
            get { return RowsView.ItemsSource as ObservableCollection<Smt_Doc>; }
            set { RowsView.ItemsSource = value; }
        }
        /// <summary>
        /// Конструктор 
        /// </summary>
        /// <param name="items">заполняющий массив</param>
        /// <param name="onSelectHandler">Обработчик кнопки</param>
        public DocSelectDlg(Smt_Doc[] items, EventHandler<Smt_Doc> onSelectHandler)
        {
            _onSelectHandler = onSelectHandler;
            // InitializeComponent must run before FillList because it creates RowsView.
            InitializeComponent();
            FillList(items, false);
        }
        /// <summary>
        /// Конструктор 
        /// </summary>
        /// <param name="items">Массив строк данных для заполнения</param>
        /// <param name="onSelectHandler">Обработчик кнопки</param>
        public DocSelectDlg(SmtDocEx[] items, EventHandler<Smt_Doc> onSelectHandler)
        {
            _onSelectHandler = onSelectHandler;
            InitializeComponent();
            // Extended documents are converted to Smt_Doc because the list and the handler work
            // only with Smt_Doc; true selects the fixed-height full-info rows.
            var itms = new Smt_Doc[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                itms[i] = SmtDocEx.ConvertTo(items[i]);
            }
            FillList(itms, true);
        }
        /// <summary>
        /// Обработчик нажатия кнопки отмена
        /// </summary>
        /// <param name="sender">объект вызвавший событие</param>
        /// <param name="e">данные события</param>
        void OnCancel(object sender, EventArgs e)
        {
            if (this._onSelectHandler != null)
            {
                // Cancel reports a null document; the handler is then cleared so any later button
                // press does nothing.
                _onSelectHandler(null, null);
                _onSelectHandler = null;
            }
        }
        /// <summary>
        /// Обработчик нажатия кнопки ОК
        /// </summary>
        /// <param name="sender">объект вызвавший событие</param>
        /// <param name="e">данные события</param>
        void OnOK(object sender, EventArgs e)
        {
            if (_onSelectHandler != null)
            {
                // With nothing selected the handler is kept, so the user can pick a row and press
                // OK again.
                if (_selectedItem == null)
                {
                    MessageBox.Show("Выберите элемент списка", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                _onSelectHandler(null, _selectedItem);
                _onSelectHandler = null;
            }
        }
        /// <summary>
        /// Обработчик нажатия кнопки выбора
        /// </summary>
        /// <param name="sender">объект вызвавший событие</param>
        /// <param name="e">данные события</param>
        void OnItemSelect(object sender, SelectedItemChangedEventArgs e)
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, _selectedItem);
                _onSelectHandler = null;
            }
        }
        /// <summary>
        /// Заполнение таблицы 
        /// </summary>
        /// <param name="items">массив данных для заполнения</param>
        private void FillList(Objects.Smt_Doc[] items, bool isFoolInfo)
        {
            
            if (isFoolInfo)
            {
                // RowHeight takes effect only when HasUnevenRows is false. The height is 3.8 text
                // heights, e.g. a TextHeight of 20 gives 76.
                RowsView.HasUnevenRows = false;
                RowsView.RowHeight = Convert.ToInt32(MainActivity.BaseControl.TextHeight * 3.8);
            }
            DocRows = new ObservableCollection<Smt_Doc>(items);
        }
        /// <summary>
        /// Обработчик нажатия аппаратной кнопки назад
        /// </summary>
        /// <returns>Сообщение об обработке события true - false</returns>
        protected override bool OnBackButtonPressed()
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, null);
                _onSelectHandler = null;
            }
            // Returning true consumes the back press, so the system does not close the page; the
            // caller gets a null document and decides what to do.
            return true;
        }
        /// <summary>
        /// Обработчик нажатия ячейки 
        /// </summary>
        /// <param name="sender">объект вызвавший событие</param>
        /// <param name="e">данные события</param>
        void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout selLayout = (StackLayout)sender;
                    if (_oldCell != null)
                    {
                        // Restore the previous cell's colour first so that at most one row is
                        // highlighted at a time.
                        _oldCell.View.BackgroundColor = DraneRex.Controls.BaseControl.EditColor;
                        _oldCell = null;
                    }
                    if (selLayout != null)
                    {
                        // The cast relies on the row template nesting the tapped StackLayout in a
                        // ContentView inside the ViewCell; if that nesting changes, the cast
                        // throws and the catch below silently swallows it.
                        ViewCell viewCell = (ViewCell)selLayout.Parent.Parent;
                        if (viewCell.View != null)
                        {
                            var selItem = viewCell.BindingContext as Objects.Smt_Doc;
                            // Setting SelectedItem raises ItemSelected and so runs OnSelectItem,
                            // which calls the handler; it is set only when the item differs, so
                            // tapping the same row again does not trigger it.
                            if (selItem != null && this.RowsView.SelectedItem != selItem)
                            {
                                this.RowsView.SelectedItem = selItem;
                            }
                            viewCell.View.BackgroundColor = DraneRex.Controls.BaseControl.BackGroundColor;
                            _oldCell = viewCell;
                        }
                    }
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Обработчик выбора элемента таблицы
        /// </summary>
        /// <param name="sender">объект вызвавший событие</param>
        /// <param name="e">данные события</param>
        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                _selectedItem = e.SelectedItem as Objects.Smt_Doc;
                // Each selection passes the document to the handler at once, and the handler is
                // kept, so OK, Cancel or Back can still call it afterwards.
                _onSelectHandler(null, _selectedItem);
            }
            
            
        }
    }
}
