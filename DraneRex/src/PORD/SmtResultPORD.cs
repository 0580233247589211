/*
 * Holds a loaded customer pre-order. SmtResultPORD is the header: outlet id, guid, order, creation
 * and processing times, user login and two forwarding flags. It also holds an array of SmtSpecPORD
 * lines, one per article with its quantity, remainder, price, levels and sale rate. Both types set
 * their fields once in the constructor and expose them through read-only properties, and both are
 * marked Serializable. Smt_PORDJob is a different shape: a job entry with settable order time and
 * flags, from which it builds the text and color used for display.
 */
using System;
using System.Xml.Serialization;
using DraneRex.Core;

namespace DraneRex.PORD
{
    /// <summary>
    /// Результат загрузки предзаказа
    /// </summary>
    [Serializable]
    public class SmtResultPORD
    {
        private int _locID;

        private string _guid;

        private DateTime _orderTime;

        private DateTime _startTime;

        private DateTime _endTime;

        private string _userLogin;

        private bool _isOrderForwarding;

        private bool _isRemain;

        private SmtSpecPORD[] _spec;

        /// <summary>
        /// Every value is stored as given with no checks. The spec array is kept by reference, so
        /// later changes to the caller's array show through Spec, and a null array stays null.
        /// </summary>
        public SmtResultPORD(int locID, string guid, DateTime orderTime, DateTime startTime, DateTime endTime, 
            string userLogin, bool isOrderForwarding, bool isRemain, SmtSpecPORD[] spec)
        {
            this._locID = locID;
            this._guid = guid;
            this._orderTime = orderTime;
            this._startTime = startTime;
            this._endTime = endTime;
            this._userLogin = userLogin;
            this._isOrderForwarding =  isOrderForwarding;
            this._isRemain = isRemain;
            this._spec = spec;
        }

        /// <summary>
        /// ID торговой точки
        /// </summary>
        public int LocID
        {
            get { return _locID; }
        }

        /// <summary>
        /// Уникальный код предзаказа
        /// </summary>
        public string Guid
        {
            get { return _guid; }
        }

        /// <summary>
        /// Дата и время предзаказа 
        /// </summary>
        public DateTime OrderTime
        {
            get { return _orderTime; }
        }

        /// <summary>
        /// Дата и время создания заказа
        /// </summary>
        public DateTime StartTime
        {
            get { return _startTime; }
        }

        /// <summary>
        /// Дата и время обработки заказа
        /// </summary>
        public DateTime EndTime
        {
            get { return _endTime; }
        }

        /// <summary>
        /// Логин сотрудника создавшего предзаказ
        /// </summary>
        public string UserLogin
        {
            get { return _userLogin; }
        }

        /// <summary>
        /// Маркетолог <see langword="true"/> - перераспределяет весь предзаказ поставщику,
        /// <see langword="false"/> - предзаказ без перераспределения поставщику
        /// </summary>
        public bool IsOrderForwarding
        {
            get { return _isOrderForwarding; }
        }

        /// <summary>
        /// Маркетолог <see langword="true"/> - перераспределяет недостающую часть предзаказа поставщику, 
        /// <see langword="false"/> - предзаказ без перераспределения поставщику
        /// </summary>
        public bool IsRemain
        {
            // Read together with IsOrderForwarding. Smt_PORDJob.OptionStr gives this flag meaning
            // only when forwarding is on.
            get { return _isRemain; }
        }

        /// <summary>
        /// Данные предзаказа
        /// </summary>
        public SmtSpecPORD[] Spec
        {
            get { return _spec; }
        }
    }

    [Serializable]
    public class SmtSpecPORD
    {
        private readonly string _article;

        private readonly decimal _quantity;

        private readonly decimal _reminder;

        private readonly decimal _price;

        private readonly decimal _showLevel;

        private readonly decimal _maxLevel;

        private readonly decimal _minLevel;

        private readonly decimal _saleRate;

        /// <summary>
        /// Nothing is validated. For example, a minLevel above maxLevel or a negative quantity is
        /// stored as is.
        /// </summary>
        public SmtSpecPORD(string article, decimal quantity, decimal reminder, decimal price, decimal showLevel, 
            decimal maxLevel, decimal minLevel, decimal saleRate)
        {
            this._article = article;
            this._quantity = quantity;
            this._reminder = reminder;
            this._price = price;
            this._showLevel = showLevel;
            this._maxLevel = maxLevel;
            this._minLevel = minLevel;
            this._saleRate = saleRate;
        }

        public string Article
        {
            get { return _article; }
        }

        public decimal Quantity
        {
            get { return _quantity; }
        }

        /// <summary>
        /// Остаток в точке
        /// </summary>
        public decimal Reminder
        {
            get { return _reminder; }
        }

        /// <summary>
        /// Цена товара
        /// </summary>
        public decimal Price
        {
            get { return _price; }
        }

        /// <summary>
        /// Уровень отображения
        /// </summary>
        public decimal ShowLevel
        {
            get { return _showLevel; }
        }

        /// <summary>
        /// Максимальный уровень
        /// </summary>
        public decimal MaxLevel
        {
            get { return _maxLevel; }
        }

        /// <summary>
        /// Минимальный уровень
        /// </summary>
        public decimal MinLevel
        {
            get { return _minLevel; }
        }

        /// <summary>
        /// Коэффициент реализации
        /// </summary>
        public decimal SaleRate
        {
            get { return _saleRate; }
        }
    }

    /// <summary>
    /// Unlike SmtResultPORD, the order time and flags here have public setters, so the display
    /// properties below always reflect the current values.
    /// </summary>
    public class Smt_PORDJob : DraneRex.Objects.Smt_Job
    {
        public DateTime OrderTime { get; set; }

        public bool IsOrderForwarding { get; set; }

        public bool IsRemain { get; set; }

        public string OrderTimeStr
        {
            get
            {
                // DateTime.MinValue, the default of an unassigned DateTime, means no order time
                // was chosen. It shows "Не заданы", and OrderTimeColor turns dark orange for the
                // same case.
                if (OrderTime == DateTime.MinValue) return "Не заданы";
                return ServiceFunc.DateTimeToStrShort(OrderTime);
            }
        }

        public Xamarin.Forms.Color OrderTimeColor
        {
            get
            {
                if (OrderTime == DateTime.MinValue) return Xamarin.Forms.Color.DarkOrange;
                return Controls.BaseControl.TextColor;
            }
        }

        public override string InfoStr
        {
            get
            {
                // The text is fixed and does not depend on any of the job's fields.
                return "Предзаказ от клиента ";
            }
        }

        public string OptionStr
        {
            get
            {
                // There are three outcomes. Forwarding with IsRemain gives the missing-goods text.
                // Forwarding without IsRemain gives the whole-order text. No forwarding gives "Не
                // задано" whatever IsRemain holds.
                if (IsOrderForwarding)
                {
                    string s = "Перенаправить весь заказ поставщику";
                    if (IsRemain) s = "Недостающий товар перенаправить поставщику";
                    return s;
                }
                return "Не задано";
            }
        }
    }
}
