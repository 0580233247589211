using System;

using Xamarin.Forms;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Выбор сортировки спецификации: показывается при создании, обработчик получает выбранную сортировку
    /// (пустую строку при отмене).
    /// </summary>
    public class PickerSpecSortDlg
    {
        public static readonly string[] Sorts = { "№ п/п", "артикул", "название" };

        public PickerSpecSortDlg(EventHandler<string> onSelectHandler)
        {
            Show(onSelectHandler);
        }

        private async void Show(EventHandler<string> onSelectHandler)
        {
            string val = await Application.Current.MainPage.DisplayActionSheet("Сортировка", "Отмена", null, Sorts);
            onSelectHandler?.Invoke(this, val == "Отмена" ? string.Empty : val);
        }
    }
}
