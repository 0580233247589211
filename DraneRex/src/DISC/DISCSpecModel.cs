using System.Collections.Generic;

using System.ComponentModel;

using Xamarin.Forms;

using SQLite;
using Newtonsoft.Json;

using System.Xml.Serialization;


using DraneRex.Objects;
using DraneRex.Core;


namespace DraneRex.DISC
{
#if DISC_SECOND_COPY // Older copies of DISCSpecRow and DISCContinueModel; DISCSpecRow.cs and DISCContinueDlg.xaml.cs hold the complete ones (README, second copies).
    public class DISCSpecRow : PROCSpecRow
    {
        /// <summary>
        /// Строка печреч/количества.
        /// </summary>
        public string DiscQuantityStr   => this.QuantityPrinted.ToString() + " / " + QuantityStr + " (" + SumQuantity.ToString() + ")";

        public string DiscTitle => DiscArticle + " " + DiscName; 


        public DISCSpecRow()
            : base()
        {

        }
    }

    public partial class DISCContinueModel : PROCModelContinue
    {
        /// <summary>
        /// Reads through DISCModel, so it is valid only after the constructor has set DISCModel.
        /// </summary>
        private MainModel MainModel => this.DISCModel.MainModel;
        public string LabelText => "Приступить к уценке ?" ;

        public DISCContinueModel(DISCModel model)
            : base(model, model.ProcData)
        {
            this.DISCModel = model;
        }
    }

#endif

    public partial class DISCSettingsModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Dictionary<int, Controls.RadioButtonData> OptionsList
        {
            get { return _optionsList; }
            set
            {
                _optionsList = value;
                NotifyPropertyChanged("OptionsList");
            }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value == _selectedIndex) return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        public SmJobBase LoadBase
        {
            get
            {
                // Here index 0 is "all goods", so every other load mode sits one index higher than
                // in RALLEMEXSettingsModel; any unknown index means All.
                switch (_selectedIndex)
                {
                    case 0: return SmJobBase.All;

                    case 1: return SmJobBase.ByClassifs;
                    case 2: return SmJobBase.ByMatrixClassifs;
                    case 3: return SmJobBase.ByInventoryZones;
                    case 4: return SmJobBase.ByPGUnits;

                    case 5: return SmJobBase.OnLine;

                    default: return SmJobBase.All;
                }
            }
            set
            {
                switch (value)
                {
                    case SmJobBase.All: SelectedIndex = 0; break;

                    case SmJobBase.ByClassifs: SelectedIndex = 1; break;
                    case SmJobBase.ByMatrixClassifs: SelectedIndex = 2; break;
                    case SmJobBase.ByInventoryZones: SelectedIndex = 3; break;
                    case SmJobBase.ByPGUnits: SelectedIndex = 4; break;

                    case SmJobBase.OnLine: SelectedIndex = 5; break;

                    // An unknown value selects "all goods".
                    default: SelectedIndex = 0; break;
                }
            }
        }

        public DISCSettingsModel()
        {
            _optionsList = new Dictionary<int, Controls.RadioButtonData>();
            _selectedIndex = -1;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            OptionsList.Add(0, new Controls.RadioButtonData("Загружать все товары", true));
            OptionsList.Add(1, new Controls.RadioButtonData("по группам товаров", true));
            OptionsList.Add(2, new Controls.RadioButtonData("по номенклатурам", true));
            OptionsList.Add(3, new Controls.RadioButtonData("по зонам инвентаризации", true));
            OptionsList.Add(4, new Controls.RadioButtonData("по элементам планограммы", true));
            OptionsList.Add(5, new Controls.RadioButtonData("загрузка в ходе работы", true));
        }
    }

    public class Smt_DISCJob : Smt_Job
    {
        public string Title
        {
            get
            {
                // "\n\r" breaks the title so the start, end and send lines stack under the job
                // number.
                string s = string.Format("№ {0} Нач: {1} \n\r     Оконч: {2} ", JobID, ServiceFunc.DateTimeToStr(StartTime), ServiceFunc.DateTimeToStr(EndTime));
                if (IsSended)
                    s += string.Format("\n\r     Отосл: {0}", SendTime);
                else
                    s += string.Format("\n\r     Не отослан");
                return s;
            }
            set
            {
                OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public Smt_DISCJob()
            : base()
        {
        }
    }


}
