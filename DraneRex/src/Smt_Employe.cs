/*
 * Holds, per employee, the latest message time and unread message count.
 */
using System;

namespace DraneRex
{
    public class Smt_Employe
    {
        public string Employee { get; set; }
        public DateTime MaxMessageTime { get; set; }
        public int CountUnreaded { get; set; }
    }
}
