/*
 * Defines the row kinds and an info row that forwards its bindable properties to child views
 * through property callbacks. HeaderText goes to the header label, CommentText to ShowComment and
 * TypeView to ShowTypeView. A tap anywhere on the row raises Clicked only while the row is enabled
 * and its kind is selectable. The left image depends on both PathImage and IsEnabled and is picked
 * again when either changes.
 */
using System;
using System.Collections.Generic;
using DraneRex.Core;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Вид строки CtrlInf: пункт меню (Command), поле с переходом к выбору (Full, Arrow, Edit) или
    /// только просмотр (OnlyText, None, Disable).
    /// </summary>
    public enum TypeViewCtrlInf
    {
        /// <summary>
        /// Full, Command, Arrow and Edit can be clicked; OnlyText, None and Disable cannot. Disable
        /// also greys the value text.
        /// </summary>
        Full,
        OnlyText,
        Command,
        Arrow,
        Edit,
        None,
        Disable
    }

    /// <summary>
    /// Строка информации: картинка, заголовок (HeaderText), значение (CommentText), список
    /// значений и знак перехода. Нажатие вызывает Clicked, если строка доступна и её вид
    /// допускает выбор.
    /// </summary>
    public class CtrlInf : ContentView
    {
        readonly Image _image;
        readonly Image _statusImage;
        readonly LabelEx _headerLB;
        readonly LabelEx _commentLB;
        readonly Image _arrowImage;
        readonly StackLayout _listStack;
        /// <summary>
        /// Kept so ShowImage can choose the image again when IsEnabled changes.
        /// </summary>
        string[] _pathImage;

        public event EventHandler Clicked;

        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create("HeaderText", typeof(string),
            typeof(CtrlInf), propertyChanged: (bindable, oldVal, newVal) => ((CtrlInf)bindable)._headerLB.Text = (string)newVal);

        /// <summary>
        /// Defaults to empty, and the getter also turns null into empty, so callers never get null.
        /// </summary>
        public static readonly BindableProperty CommentTextProperty = BindableProperty.Create("CommentText", typeof(string),
            typeof(CtrlInf), string.Empty, propertyChanged: (bindable, oldVal, newVal) => ((CtrlInf)bindable).ShowComment());

        /// <summary>
        /// A callback does not run for the default value, so until TypeView is set to another kind,
        /// the constructor defaults (header size 4, arrow visible) stand. These match Full.
        /// </summary>
        public static readonly BindableProperty TypeViewProperty = BindableProperty.Create("TypeView", typeof(TypeViewCtrlInf),
            typeof(CtrlInf), TypeViewCtrlInf.Full, propertyChanged: (bindable, oldVal, newVal) => ((CtrlInf)bindable).ShowTypeView());

        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        public string CommentText
        {
            get { return (string)GetValue(CommentTextProperty) ?? string.Empty; }
            set { SetValue(CommentTextProperty, value); }
        }

        /// <summary>Цвет значения (CommentText).</summary>
        public Color CommentColor
        {
            get { return _commentLB.TextColor; }
            set { _commentLB.TextColor = value; }
        }

        public TypeViewCtrlInf TypeView
        {
            get { return (TypeViewCtrlInf)GetValue(TypeViewProperty); }
            set { SetValue(TypeViewProperty, value); }
        }

        /// <summary>Показывать ли картинку состояния документа.</summary>
        public bool IsStatus
        {
            get { return _statusImage.IsVisible; }
            set { _statusImage.IsVisible = value; }
        }

        /// <summary>Состояние документа: картинка и название.</summary>
        public DocState Status
        {
            set
            {
                // Setting a state also shows the status image and replaces CommentText with the
                // state's name.
                _statusImage.Source = ServiceFunc.GetImageSource(value);
                CommentText = ServiceFunc.GetStatusName(value);
                IsStatus = true;
            }
        }

        /// <summary>Тип документа, состояние которого показано.</summary>
        public string DocType { get; set; }

        /// <summary>Картинки пункта: [0] - доступного, [1] - недоступного.</summary>
        public string[] PathImage
        {
            get { return _pathImage; }
            set { _pathImage = value; ShowImage(); }
        }

        public CtrlInf()
        {
            _image = new Image { IsVisible = false, VerticalOptions = LayoutOptions.Center };
            _statusImage = new Image { IsVisible = false, VerticalOptions = LayoutOptions.Center };
            _headerLB = new LabelEx { TextSizeIndex = 4 };
            _commentLB = new LabelEx { FontAttributes = FontAttributes.Bold, IsVisible = false };
            _listStack = new StackLayout { Spacing = 0, IsVisible = false };
            // Visible by default, matching the default kind Full.
            _arrowImage = new Image { Source = "RightArrow.png", VerticalOptions = LayoutOptions.Center };

            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(5, 2),
                BackgroundColor = BaseControl.EditColor,
                Children =
                {
                    _image,
                    new StackLayout { Spacing = 0, HorizontalOptions = LayoutOptions.FillAndExpand, Children = { _headerLB, _commentLB, _listStack } },
                    _statusImage,
                    _arrowImage
                }
            };

            var tap = new TapGestureRecognizer();
            tap.Tapped += OnTapped;
            // The recognizer sits on the whole view, so taps on the images or the value also
            // count.
            GestureRecognizers.Add(tap);
        }

        /// <summary>
        /// Показывает значения списком под заголовком.
        /// </summary>
        public void AddListValue(IEnumerable<object> values)
        {
            // Each call replaces the list rather than adding to it. An empty sequence hides the
            // stack, and a null value shows an empty line.
            _listStack.Children.Clear();
            foreach (var value in values)
                _listStack.Children.Add(new LabelEx { Text = value?.ToString(), TextSizeIndex = 4 });
            _listStack.IsVisible = _listStack.Children.Count > 0;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Enabling or disabling the row swaps between the two images in PathImage.
            if (propertyName == IsEnabledProperty.PropertyName)
                ShowImage();
        }

        bool IsSelectable => TypeView == TypeViewCtrlInf.Full || TypeView == TypeViewCtrlInf.Command
                             || TypeView == TypeViewCtrlInf.Arrow || TypeView == TypeViewCtrlInf.Edit;

        void OnTapped(object sender, EventArgs e)
        {
            if (IsEnabled && IsSelectable)
                Clicked?.Invoke(this, e);
        }

        void ShowComment()
        {
            _commentLB.Text = CommentText;
            _commentLB.IsVisible = !string.IsNullOrEmpty(CommentText);
        }

        void ShowTypeView()
        {
            // A menu command shows its title as large as the value of an info row.
            _headerLB.TextSizeIndex = TypeView == TypeViewCtrlInf.Command ? 2 : 4;
            // Command can be clicked but shows no arrow; of the clickable kinds, only Full, Arrow
            // and Edit show it.
            _arrowImage.IsVisible = IsSelectable && TypeView != TypeViewCtrlInf.Command;
            _commentLB.TextColor = TypeView == TypeViewCtrlInf.Disable ? BaseControl.BtDisableColor : BaseControl.TextColor;
        }

        void ShowImage()
        {
            _image.IsVisible = _pathImage != null && _pathImage.Length > 0;
            if (_image.IsVisible)
                _image.Source = !IsEnabled && _pathImage.Length > 1 ? _pathImage[1] : _pathImage[0];
        }
    }
}
