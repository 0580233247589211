using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Core;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Файлы обмена режима работы с файлами: формат (текст с разделителем ';' или JSON) и
    /// имена загружаемых файлов.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FileSettingsDlg : ContentPage
    {
        EventHandler _onExitHandler;

        /// <summary>
        /// Имя файла обмена с расширением формата: "Barcodes" - "Barcodes.txt" или "Barcodes.json"
        /// </summary>
        public static string CreateFileNameExt(string name, bool isJson = false)
        {
            return name + (isJson ? ".json" : ".txt");
        }

        public FileSettingsDlg(EventHandler onExitHandler)
        {
            _onExitHandler = onExitHandler;
            InitializeComponent();

            bool isJson = UserSettings.GetFileWorkType() == 1;
            ciFormat.CommentText = isJson ? "JSON" : "Текст (поля через ';')";
            ciPrefix.CommentText = CreateFileNameExt("Prefix", isJson);
            ciBarcodes.CommentText = CreateFileNameExt("Barcodes", isJson);
            ciCards.CommentText = CreateFileNameExt("Cards", isJson);
        }

        void OnBack(object sender, EventArgs e)
        {
            _onExitHandler?.Invoke(this, EventArgs.Empty);
        }

        protected override bool OnBackButtonPressed()
        {
            OnBack(this, EventArgs.Empty);
            return true;
        }
    }
}
