using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using DraneRex.Controls;

namespace DraneRex.Droid
{
    /// <summary>
    /// Главная активность: запускает Xamarin.Forms и приложение, передаёт страницам нажатия
    /// аппаратных клавиш и выполняет сканирование камерой.
    /// </summary>
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        // Экран сканирования Scan Kit и поле его результата
        const string ScanKitAction = "com.galvorio.torrelio.hms.scankit.ACTION_SCAN";
        const string ScanKitResult = "SCAN_RESULT";
        const int RequestCodeScan = 0x0101;

        EventHandler<string> _scanCameraHandler;

        public static MainActivity Instance { get; private set; }

        public static DeviceID Device => new DeviceID();

        public static BaseControl BaseControl { get; private set; }

        /// <summary>
        /// Последнее нажатие пришло с клавиатурного устройства (сканер в режиме клавиатуры)
        /// </summary>
        public static bool IsInputKeybDev { get; private set; }

        /// <summary>
        /// Нажатие аппаратной клавиши (страницы подписываются при появлении)
        /// </summary>
        public event EventHandler<Keycode> _KeyDownHandler;

        /// <summary>
        /// Терминал с аппаратной клавиатурой
        /// </summary>
        public bool IsHardwareKeys { get; private set; }

        /// <summary>
        /// Регистрация марок (КИЗ)
        /// </summary>
        public bool IsMark { get; set; }

        /// <summary>
        /// Регистрация марок при внутренних перемещениях
        /// </summary>
        public bool IsMarkMoving { get; set; }

        /// <summary>
        /// Работа с файлами без сервера (СМ Мобайл)
        /// </summary>
        public bool IsFileWork { get; } = false;

        /// <summary>
        /// Сканирование камерой
        /// </summary>
        public bool IsScanCamera { get; private set; }

        /// <summary>
        /// Ввод с экранной клавиатуры
        /// </summary>
        public bool IsVirtKeyboard { get; private set; }

        /// <summary>
        /// Проверка изменения документа на сервере
        /// </summary>
        public bool IsCheckInfo { get; } = true;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Instance = this;
            base.OnCreate(savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            Xamarin.Forms.Size screen = global::Xamarin.Forms.Device.Info.ScaledScreenSize;
            BaseControl = new BaseControl(screen.Width, screen.Height);
            IsHardwareKeys = MainModel.IsScanner();
            IsScanCamera = !IsHardwareKeys;
            IsVirtKeyboard = !IsHardwareKeys;
            LoadApplication(new App());
        }

        public override bool DispatchKeyEvent(KeyEvent e)
        {
            if (e.Action == KeyEventActions.Down)
            {
                IsInputKeybDev = e.Device != null && !e.Device.IsVirtual && e.Device.KeyboardType == InputKeyboardType.Alphabetic;
                _KeyDownHandler?.Invoke(this, e.KeyCode);
            }
            return base.DispatchKeyEvent(e);
        }

        /// <summary>
        /// Сканирование штрихкода камерой: экран Scan Kit, результат приходит в OnActivityResult
        /// </summary>
        public void GalvorioHMSBC(EventHandler<string> onResult)
        {
            _scanCameraHandler = onResult;
            StartActivityForResult(new Intent(ScanKitAction), RequestCodeScan);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode != RequestCodeScan)
                return;
            EventHandler<string> handler = _scanCameraHandler;
            _scanCameraHandler = null;
            if (resultCode == Result.Ok && data != null)
                handler?.Invoke(this, data.GetStringExtra(ScanKitResult));
        }
    }
}
