/*
 * Models one row of a conversation. The two factory methods fix its direction, and the computed
 * properties derive from that direction the text, color, alignment and margin a view can bind to.
 * AddToMessArray keeps a collection ordered by message time.
 */
using System;
using System.Collections.ObjectModel;
using DraneRex.Controls;
using Xamarin.Forms;

namespace DraneRex.Messinger
{
    /// <summary>
    /// Строка переписки: входящие сообщения слева, отправленные справа
    /// </summary>
    public class Smt_Message
    {
        public string Text { get; private set; }
        public DateTime Time { get; private set; }
        public bool IsIn { get; private set; }

        public FormattedString MessageStr
        {
            get
            {
                var str = new FormattedString();
                // Rebuilt on every read: a small gray date line, then the message text.
                str.Spans.Add(new Span { Text = Time.ToString("dd.MM.yyyy HH:mm") + "\n", FontSize = 12, ForegroundColor = Color.Gray });
                str.Spans.Add(new Span { Text = Text });
                return str;
            }
        }

        public Color BackGround => IsIn ? BaseControl.EditColor : Color.FromHex("#dcf8c6");

        public LayoutOptions HLayoutOpt => IsIn ? LayoutOptions.Start : LayoutOptions.End;

        /// <summary>
        /// The wide 40-unit margin sits on the side opposite the bubble, so incoming rows hug the
        /// left and outgoing rows hug the right.
        /// </summary>
        public Thickness Margin => IsIn ? new Thickness(5, 2, 40, 2) : new Thickness(40, 2, 5, 2);

        public static Smt_Message CreateInMessage(string text, DateTime time)
        {
            return new Smt_Message { Text = text, Time = time, IsIn = true };
        }

        public static Smt_Message CreateOutMessage(string text, DateTime time)
        {
            return new Smt_Message { Text = text, Time = time, IsIn = false };
        }

        /// <summary>
        /// Добавление в переписку по времени сообщения
        /// </summary>
        public static void AddToMessArray(ObservableCollection<Smt_Message> messages, Smt_Message mess)
        {
            // Scans back from the end past every later message, so equal times keep arrival order.
            // Example: times 10,20,30 and new 25 give i=2, producing 10,20,25,30; a newest message
            // is appended after a single comparison.
            int i = messages.Count;
            while (i > 0 && messages[i - 1].Time > mess.Time)
                i--;
            messages.Insert(i, mess);
        }
    }
}
