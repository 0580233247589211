/*
 * Wraps an SmtStaff record for display in a bindable list. Values are read through the wrapped
 * record, with fallbacks when it is null. The office, unread and last-message-date state is fixed
 * at construction and turned into icon and caption properties. Only Selected can change
 * afterwards; setting it raises a change event for BackGround so the row's colour is read again.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using DraneRex.Core;
using DraneRex.Droid;
using DraneRex.Objects;

namespace DraneRex.Messinger
{
    public partial class Smt_Staff : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The property name defaults to the caller's name; Selected passes "BackGround" explicitly
        /// because the property that changes is not the one being set.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string prop = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Without a wrapped staff record the ID is -1, so code reading it gets a number that no
        /// record uses.
        /// </summary>
        public int ID
        {
            get
            {
                if (_staff == null)
                {
                    return -1;
                }

                return _staff.ID;
            }
        }

        public string Name
        {
            get
            {
                if (_staff == null)
                {
                    return string.Empty;
                }

                return _staff.Name;
            }
        }

        /// <summary>
        /// The date goes on one line and the time on the next, with the invariant culture.
        /// DateTime.MinValue marks "no message" and gives an empty string.
        /// </summary>
        public string LastMessStr
        {
            get
            {
                if (LastMessDate != DateTime.MinValue)
                {
                    return LastMessDate.ToString("yyyy-MM-dd\r\nHH:mm:ss", CultureInfo.InvariantCulture);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// The returned file name converts implicitly to an ImageSource.
        /// </summary>
        public Xamarin.Forms.ImageSource StaffImage
        {
            get
            {
                if (IsOffice)
                {
                    return "OfficeStaff.png";
                }

                return "Staff.png";
            }
        }

        /// <summary>
        /// Returning null shows no icon, so only unread rows get the message image.
        /// </summary>
        public Xamarin.Forms.ImageSource IsReadedImage
        {
            get
            {
                if (IsNotReaded)
                {
                    return "Message.png";
                }

                return null;
            }
        }

 

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                OnPropertyChanged("BackGround");
            }
        }
        public Xamarin.Forms.Color BackGround
        {
            get
            {
                if (_selected)
                {
                    return DraneRex.Controls.BaseControl.BackGroundColor;
                }

                return DraneRex.Controls.BaseControl.EditColor;
            }
        }

        /// <summary>
        /// The wrapped record may be null; ID and Name then fall back to -1 and an empty string.
        /// </summary>
        public Smt_Staff(SmtStaff staff, bool isOffice, bool isNotReaded, DateTime lastMessDate)
        {
            _staff = staff;
            IsOffice = isOffice;
            IsNotReaded = isNotReaded;
            LastMessDate = lastMessDate;
        }

        /// <summary>
        /// Uses DateTime.MinValue as the last message date, so LastMessStr stays empty for rows
        /// made this way.
        /// </summary>
        public Smt_Staff(SmtStaff staff, bool isOffice, bool isNotReaded)
            : this(staff, isOffice, isNotReaded, DateTime.MinValue)
        {
        }
    }
}
