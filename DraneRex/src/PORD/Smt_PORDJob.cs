/*
 * PORD job record adding display text and colour for the order time, where DateTime.MinValue shows
 * "Не заданы" in dark orange, plus a fixed job description and the forwarding option text.
 */
using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Objects;
using Xamarin.Forms;
using System;

namespace DraneRex.PORD
{
    public class Smt_PORDJob : Smt_Job
    {
        public string OrderTimeStr
        {
            get
            {
                return this.OrderTime == DateTime.MinValue ? "Не заданы" : ServiceFunc.DateTimeToStrShort(this.OrderTime);
            }
        }
        public Color OrderTimeColor
        {
            get
            {
                return this.OrderTime == DateTime.MinValue ? Color.DarkOrange : BaseControl.TextColor;
            }
        }
        #region override
        public override string InfoStr
        {
            get
            {
                return "Предзаказ от клиента ";
            }
        }
        public string OptionStr
        {
            get
            {
                // IsRemain matters only when forwarding is on; otherwise the text is "Не задано".
                return this.IsOrderForwarding ? (this.IsRemain ? "Недостающий товар перенаправить поставщику" : "Перенаправить весь заказ поставщику") : "Не задано"; 
            }
        }
        #endregion
    }
}
