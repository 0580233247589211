/*
 * A Xamarin.Forms page that shows a chat-style conversation with one chosen staff member or office
 * position and sends typed messages to them. The constructor can preselect a staff by name and
 * subscribes to the model's incoming-message event. Setting CurrentStaff rebuilds the list from
 * stored outgoing messages and, for non-office staff, incoming ones, sorted by time. Incoming
 * events and closing the selection dialog with no choice call ReloadMessages, which appends newly
 * loaded incoming messages. Sending, rebuilding and reloading each run under _lockObject, and the
 * back button unsubscribes and reports Cancel to the caller's handler.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using DraneRex.Objects;
using System.Collections.Generic;
using DraneRex.Dialogs;
using System.Collections.ObjectModel;
using DraneRex.Controls;
using System.Linq;

namespace DraneRex.Messinger
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessingerDlg : ContentPage
    {
        private EventHandler<DialogResult> _onSelectHandler;
        private MainModel _model;
        private SelectStaffDlg _staffDlg;
        private Smt_Staff _currentStaff;
        /// <summary>
        /// Serializes changes to MessageRows and _lastLoadInMsg between UI handlers and the
        /// incoming-message event.
        /// </summary>
        private object _lockObject;
        private MessingerModel MessingerModel { set; get; }
        /// <summary>
        /// Highest incoming message ID loaded so far, passed to GetMessagesINDB on each load; -1
        /// means none loaded, and it is reset to -1 whenever a staff is shown.
        /// </summary>
        private long _lastLoadInMsg = -1;
        public Smt_Staff CurrentStaff
        {
            // Setting null only stores it; the header and list keep the previous staff's content.
            set {
                _currentStaff = value;
                if (_currentStaff != null)
                {
                    ImageStaff.Source = _currentStaff.IsOffice ? "OfficeStaffS.png" : "StaffS.png";
                    NameStaff.Text = _currentStaff.Name;
                    ShowMessStaff(_currentStaff);
                }
            }
            get { return _currentStaff; }
        }

        public ObservableCollection<Smt_Message> MessageRows
        {
            set
            {
                // MessageRows is just the ListView's ItemsSource, so replacing it swaps the
                // displayed list.
                ListItems.ItemsSource = value;
            }
            get
            {
                // Returns null if ItemsSource is unset or holds another collection type.
                return (ListItems.ItemsSource as ObservableCollection<Smt_Message>);
            }
        }

        public MessingerDlg(MainModel model, string staffName, EventHandler<DialogResult> onSelectHandler)
        {
            _model = model;
            MessingerModel = new MessingerModel(_model);
            _onSelectHandler = onSelectHandler;
            // Must run before the named controls are touched below and before GetStaffByName,
            // because setting CurrentStaff writes to ImageStaff and NameStaff.
            InitializeComponent();
            SizeChanged += OnSizeChanged;
            BottomLayout.BackgroundColor = BaseControl.BtDisableColor;
            TopStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            ListItems.SeparatorColor = Color.LightGoldenrodYellow;
            ListItems.HasUnevenRows = true;
            _lockObject = new object();
            if (!String.IsNullOrEmpty(staffName))
            {
                GetStaffByName(staffName);
            }
            // Removed only in OnBackButtonPressed.
            model.EventMessInHandler += OnEventMessIn;

        }

        private void GetStaffByName(string staffName)
        {
            if (_model.Staffs != null && _model.Staffs.Length > 0)
            {
               // SingleOrDefault throws if two staffs share the name; a match is wrapped as a
               // non-office Smt_Staff.
               var staff = _model.Staffs.SingleOrDefault(x => x.Name == staffName);
               if(staff != null)
                    CurrentStaff = new Smt_Staff(staff, false, false);
            }
        }


        private void OnSizeChanged(object sender, EventArgs e)
        {
            // Makes the four buttons square, using btStaff's current height for all of them.
            btStaff.WidthRequest = btStaff.Height;
            btOfficeStaff.WidthRequest = btStaff.Height;
            btMessage.WidthRequest = btStaff.Height;
            btSend.WidthRequest = btStaff.Height;
        }

        private void OnSend(object sender, EventArgs e)
        {
            // NameStaff.Text is filled when CurrentStaff is set, so an empty name means no
            // recipient has been chosen.
            if (String.IsNullOrEmpty(NameStaff.Text))
            {
                MessageBox.Show("Выберите пользователя или должность для отправки сообщений", 
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            var msg = SendMessageEB.Text.Trim();
            if (String.IsNullOrEmpty(msg))
            {
                MessageBox.Show("Введите сообщение для отправки",
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Creates the collection if none exists yet, so AddToMessArray has a target.
            if (MessageRows == null)
                MessageRows = new ObservableCollection<Smt_Message>();
            var mess = Smt_Message.CreateOutMessage(msg, DateTime.Now);
            // The database write and the list insert happen together under the lock so a
            // concurrent reload cannot interleave between them.
            lock (_lockObject)
            {
                MessingerModel.AddMessageOUTDB(mess, CurrentStaff);
                Smt_Message.AddToMessArray(MessageRows, mess);
            }
            SendMessageEB.Text = String.Empty;
            ListItems.ScrollTo(mess, ScrollToPosition.MakeVisible, true);
        }


        private void OnStaff(object sender, EventArgs e)
        {
            if (_model.Staffs == null || _model.Staffs.Length == 0)
            {
                MessageBox.Show("Отсутствуют сотрудники для отправки сообщений", 
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ShowStaffDlg(_model.Staffs, false, false);
        }

        private void OnOfficeStaff(object sender, EventArgs e)
        {
            if (_model.OfficeStaffs == null || _model.OfficeStaffs.Length == 0)
            {
                MessageBox.Show("Отсутствуют должности для отправки сообщений",
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ShowStaffDlg(_model.OfficeStaffs, true, false);
        }

        /// <summary>
        /// The _staffDlg check keeps a second dialog from opening while one is shown; the callback
        /// pops the modal and clears the field, then either switches staff or, on a null result,
        /// reloads incoming messages for the current staff.
        /// </summary>
        private void ShowStaffDlg(SmtStaff[] staffs, bool isOffice, bool isOnlyNotReaded)
        {
            if (_staffDlg == null)
            {
                _staffDlg = new SelectStaffDlg(_model, staffs, isOffice, isOnlyNotReaded, new EventHandler<Smt_Staff>((sndr,staff) => {
                    Navigation.PopModalAsync();
                    _staffDlg = null;
                    if (staff != null)
                    {
                        CurrentStaff = staff;
                    }
                    else
                    {
                        ReloadMessages();
                    }
                }));
                Navigation.PushModalAsync(_staffDlg);
            }
        }

        private void OnMessage(object sender, EventArgs e)
        {
            if (_model.Staffs == null || _model.Staffs.Length == 0)
            {
                MessageBox.Show("Отсутствуют сотрудники для отправки сообщений", 
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ShowStaffDlg(_model.Staffs, false, true);
        }


        /// <summary>
        /// Returning true consumes the back press; the page itself is not popped here.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _model.EventMessInHandler -= OnEventMessIn;
            _onSelectHandler(this, DialogResult.Cancel);
            return true;
        }

        void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
        }


        private void ShowMessStaff(Smt_Staff staff)
        {
            lock (_lockObject)
            {
                // A fresh collection replaces the previous staff's rows, and resetting
                // _lastLoadInMsg makes the incoming load start from scratch.
                MessageRows = new ObservableCollection<Smt_Message>();
                _lastLoadInMsg = -1;
                List<Smt_MessageOut> outMsgs = MessingerModel.GetMessagesOUTDB(staff);
                List<Smt_Message> messList = new List<Smt_Message>();
                if (outMsgs != null && outMsgs.Count > 0)
                {
                    foreach(var msg in outMsgs)
                    {
                        messList.Add(Smt_Message.CreateOutMessage(msg.Message, msg.MessageTime));
                    }
                }
                // Office positions show outgoing messages only; incoming messages are marked read
                // and loaded only for an individual staff member.
                if (!staff.IsOffice)
                {
                    MessingerModel.SetMessageReaded(staff);
                    var msgINList = MessingerModel.GetMessagesINDB(staff, _lastLoadInMsg);
                   
                    foreach (var msg in msgINList)
                    {
                        // Tracks the largest ID seen so the next ReloadMessages continues from it.
                        if (msg.ID >= _lastLoadInMsg)
                            _lastLoadInMsg = msg.ID;
                        messList.Add(Smt_Message.CreateInMessage(msg.Message, msg.MessageTime));
                    }
                }
                if (messList.Count >= 1)
                {
                    // Sorting by Time interleaves both directions chronologically; for example
                    // outgoing at 10:00, incoming at 10:05 and outgoing at 10:10 appear in that
                    // order regardless of which list they came from.
                    messList.Sort(new Comparison<Smt_Message>((a, b) => {
                        return (a.Time.CompareTo(b.Time));
                        }));
                   
                    foreach (var msg in messList)
                    {
                        Smt_Message.AddToMessArray(MessageRows, msg);
                    }
                    // Scrolls to the newest message after the list is filled.
                    ListItems.ScrollTo(messList[messList.Count - 1], ScrollToPosition.End, true);
                }
            }
        }

        private void OnEventMessIn(object sender, SmtMessageIn mess)
        {

            ReloadMessages();
        }

        private void ReloadMessages()
        {
            lock (_lockObject)
            {
                // Messages are marked read only when no selection dialog is open, i.e. when the
                // conversation is actually visible.
                if (_staffDlg == null)
                {
                    MessingerModel.SetMessageReaded(_currentStaff);
                }
                var msgINList = MessingerModel.GetMessagesINDB(_currentStaff, _lastLoadInMsg);
                // Each new message is appended in the order returned and scrolled into view.
                if (msgINList != null && msgINList.Count > 0)
                {
                    foreach (Smt_MessageIn msg in msgINList)
                    {
                        // Keeps the largest ID seen so later reloads continue from it.
                        if(msg.ID > _lastLoadInMsg)
                            _lastLoadInMsg = msg.ID;
                        var imsg = Smt_Message.CreateInMessage(msg.Message, msg.MessageTime);
                        Smt_Message.AddToMessArray(MessageRows, imsg);
                        ListItems.ScrollTo(imsg, ScrollToPosition.MakeVisible, true);
                    }
                }
            }
        }
    }
}
