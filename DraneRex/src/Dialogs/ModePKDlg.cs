namespace DraneRex.Dialogs
{
    /// <summary>
    /// Режим диалога упаковочного листа (PKDlg)
    /// </summary>
    public enum ModePKDlg
    {
        /// <summary>Просмотр</summary>
        Show,
        /// <summary>Добавление в процесс</summary>
        Add,
        /// <summary>Удаление из процесса</summary>
        Delete
    }
}
