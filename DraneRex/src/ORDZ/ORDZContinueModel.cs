using System.ComponentModel;
using System.Collections.Generic;
using Xamarin.Forms;

using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Controls;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// Модель для формы досчета
    /// </summary>
    public partial class ORDZContinueModel : INotifyPropertyChanged
    {
        /// <summary>
        /// При изменении свойства объекта
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Уведомляет пользовательский интерфейс об изменении свойства
        /// </summary>
        /// <param name="prop">Имя свойства</param>
        public void OnPropertyChanged(string prop = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Модель главного окна
        /// </summary>
        private MainModel MainModel => ORDZModel.MainModel;
        /// <summary>
        /// Наименование магазина
        /// </summary>
        public string NameStore => ORDZModel.ProcData.NameStore;
        /// <summary>
        /// БД и пользователь
        /// </summary>
        public string BDAndUser => ORDZModel.ProcData.BDAndUser;
        /// <summary>
        /// Время выполнения задания
        /// </summary>
        public string ProcTime => ORDZModel.ProcData.ProcTime;
        /// <summary>
        /// Дата формирования задания
        /// </summary>
        public string SendTimeStr => ServiceFunc.DateTimeToStrShort(ORDZModel.ProcData.SendTime);

        /// <summary>
        /// Задание начато
        /// </summary>
        public bool IsStarted => ORDZModel.ProcData.IsStarted;
        public bool IsNotStarted => !IsStarted;

        /// <summary>
        /// Задание досчитано
        /// </summary>
        public bool IsEnded => ORDZModel.ProcData.IsEnded;
        /// <summary>
        /// Досчет отправлен
        /// </summary>
        public bool IsSended => ORDZModel.ProcData.IsSended;
        /// <summary>
        /// Заголовок списка баз
        /// </summary>
        public string BaseHeader => ORDZModel.ProcData.GetBasesHeader();
        /// <summary>
        /// Список баз
        /// </summary>
        public List<ListItem> BasesList => ORDZModel.ProcData.GetBasesList();
        /// <summary>
        /// Цвет данных задания
        /// </summary>
        public Color ColorInfo
        {
            get
            {
                // A new job is shown in the disabled colour until Refresh clears IsNew.
                if (IsNew)
                    return BaseControl.BtDisableColor;
                return BaseControl.MainColor;
            }
        }

        public ORDZContinueModel(ORDZModel model, bool isNew)
        {
            ORDZModel = model;
            IsNew = isNew;
        }

        /// <summary>
        /// Re-reads job state after it changes and clears the new-job mark.
        /// </summary>
        public void Refresh()
        {
            OnPropertyChanged("SendTimeStr");
            OnPropertyChanged("IsEnded");
            OnPropertyChanged("IsSended");
            OnPropertyChanged("IsStarted");
            OnPropertyChanged("IsNotStarted");
            OnPropertyChanged("ProcTime");
            IsNew = false;
            OnPropertyChanged("IsNew");
        }
    }
}
