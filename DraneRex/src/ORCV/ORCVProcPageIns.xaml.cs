/*
 * Lets a user photograph attachments for a process job, list them, preview, delete and send them
 * to a server. SetModel must run first: it stores the model whose ORCVModel supplies the
 * attachment list, and Reload rebuilds the list view from ORCVModel.GetInsDocs after each change.
 * OnCamera checks permissions, then LoadPhotoAsync saves the photo into the insertions folder and
 * registers it with the model. The selected list entry, kept in _selectedItem, drives the preview
 * image, the zoom dialog and deletion, while OnPinchUpdated scales and pans the page content.
 */
using Plugin.Permissions;
using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Objects;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SelectedItemChangedEventArgs = Xamarin.Forms.SelectedItemChangedEventArgs;
using PinchGestureUpdatedEventArgs = Xamarin.Forms.PinchGestureUpdatedEventArgs;
using System.Runtime.CompilerServices;
using Plugin.Permissions.Abstractions;

namespace DraneRex.ORCV
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORCVProcPageIns : ContentPage
    {
        /// <summary>
        /// Marker text: LoadPhotoAsync throws an exception with this message after a successful
        /// save, and OnCamera skips reporting any exception whose message contains it.
        /// </summary>
        private const string CAMERAFINISHEXCEPTIOM = "CAMERAFINISHEXCEPTIOM";
        private ORCVProcModel _model;
        private ZoomImageDlg _zoomDlg;
        /// <summary>
        /// One permit, so camera sessions run one at a time; a second tap waits until the first
        /// releases it in OnCamera's finally block.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Both shortcuts go through _model, so they throw until SetModel has run.
        /// </summary>
        private ORCVModel ORCVModel => _model.ORCVModel;
        private Smt_ORCVJob ProcData => ORCVModel.ProcData;
        public ORCVProcPageIns()
        {
            InitializeComponent();
            SizeChanged += OnSizeChanged;
        }

        public void SetModel(ORCVProcModel model)
        {
            _model = model; 
            ImageStack.BackgroundColor = BaseControl.BtDisableColor;
            InsertionDocsLayout.BackgroundColor = BaseControl.BtDisableColor;
            InsDocsView.SeparatorColor = BaseControl.BackGroundColor;
            Reload();
        }

        /// <summary>
        /// A new collection drops the list's own selection, so _selectedItem is cleared as well;
        /// otherwise view and delete could act on an entry no longer shown. The image area gets
        /// whatever height MainStack has left after the list and the bottom bar.
        /// </summary>
        private void Reload()
        {
            Items = new ObservableCollection<ListItem>(ORCVModel.GetInsDocs());
            _selectedItem = null;
            ImageStack.HeightRequest = MainStack.Height - InsertionDocsLayout.Height - BottomStack.Height;
            btSend.IsVisible = _model.ProcData.IsSended;
        }

        /// <summary>
        /// The list is sized from the page width, for example 600 wide gives a list 180 high.
        /// </summary>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            InsDocsView.HeightRequest = MainStack.Width * 0.3;
        }

        private async void OnCamera(object sender, EventArgs e)
        {
            await _semaphoreSlim.WaitAsync();
            try
            {
                // Permissions are requested only when either one is missing, and a photo is taken
                // only if both end up granted.
                var cameraStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
                var storageStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
                if (cameraStatus != PermissionStatus.Granted || storageStatus != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(new[] { Permission.Camera, Permission.Storage });
                    cameraStatus = results[Permission.Camera];
                    storageStatus = results[Permission.Storage];
                }

                if (cameraStatus == PermissionStatus.Granted && storageStatus == PermissionStatus.Granted)
                {
                    // CapturePhotoAsync can return null when no photo is taken; LoadPhotoAsync
                    // then returns without doing anything.
                    var photo = await MediaPicker.CapturePhotoAsync();
                    await LoadPhotoAsync(photo);
                }
                else
                {
                    await DisplayAlert("Permissions Denied", "Unable to take photos.", "OK");
                }
            }
            catch (Exception ex)
            {
                if (!ex.Message.Contains(CAMERAFINISHEXCEPTIOM))
                {
                    ErrorHandler.Report(new Exception("Ошибка добавления вложения", ex));
                }
            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// The file name carries the time to the second, so two photos saved within the same second
        /// get the same path.
        /// </summary>
        private async Task LoadPhotoAsync(FileResult photo)
        {
            if (photo == null)
                return;
            // save the file into local storage
            string fileName = "DraneRex " + DateTime.Now.ToString("dd.MM.yyyy_HH.mm.ss") + ".jpg";
            var Path = License.GetInsertionsPath();
            var newFile = System.IO.Path.Combine(Path, fileName);

            using (var stream = await photo.OpenReadAsync())
            using (var newStream = File.OpenWrite(newFile))
                await stream.CopyToAsync(newStream);

            // The new photo is shown in the preview and added to the model, and Reload then
            // rebuilds the list from the model, which also clears the selection.
            ImageS.Source = ImageSource.FromFile(newFile);
            ORCVModel.AddInsDoc(newFile);
            Reload();
            // Reaches OnCamera's catch, where the marker in the message stops it from being
            // reported.
            throw new Exception(CAMERAFINISHEXCEPTIOM);
        }
        private async void OnView(object sender, EventArgs e)
        {
            if (Items == null || Items.Count == 0)
            {
                MessageBox.Show("Файлы вложений отсутствуют!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (_selectedItem == null)
            {
                MessageBox.Show("Выберите вложение для просмотра!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The field is non-null while the dialog is open, so repeated taps do not push a
            // second modal; the close callback pops the modal and resets the field so the next
            // view can open.
            if (_zoomDlg == null)
            {
                var image = _selectedItem.Value as string;
                _zoomDlg = new ZoomImageDlg(image, (sndr, ev) =>
                {
                    Navigation.PopModalAsync();
                    _zoomDlg = null;
                });
                await Navigation.PushModalAsync(_zoomDlg);
            }
        }

        private void OnDelete(object sender, EventArgs e)
        {
            if (Items == null || Items.Count == 0)
            {
                MessageBox.Show("Файлы вложений отсутствуют!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (_selectedItem == null)
            {
                MessageBox.Show("Выберите вложение для удаления!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Each list entry's Value holds the attachment's file path.
            var image = _selectedItem.Value as string;
            ORCVModel.DelInsDoc(image);
            ImageS.Source = ImageSource.FromFile("");
            Reload();
        }

        /// <summary>
        /// Entries whose IsChecked is false count as not yet sent. The query is lazy and reads
        /// Items only when it is enumerated.
        /// </summary>
        public IEnumerable<ListItem> GetNotSendedInsertions()
        {
            return Items.Where(x => !x.IsChecked);
        }
        private void OnSend(object sender, EventArgs e)
        {
            // Reloading first makes both checks below run against the model's current list and not
            // a stale one.
            Reload();
            if (Items == null || Items.Count == 0)
            {
                MessageBox.Show("Файлы вложений отсутствуют!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            var notSendeds = GetNotSendedInsertions();
            if (notSendeds==null || notSendeds.Count() == 0)
            {
                MessageBox.Show("отсутствуют не переданные файлы вложений.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            
            // The send is started from the callback given to MessageBox.Show. Its own completion
            // callback reloads the list so the entries reflect their new state.
            MessageBox.Show("Передать не отправленные вложения на сервер?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
            {
                try
                {
                    ORCVModel.MainModel.SendInsertedDocs(ProcData, ProcData.ProcessID, ORCVModel.SHORT_PROCNAME, ProcData.GUID, ORCVModel.MainModel, (sndr2, ev2) =>
                    {
                        Reload();
                    });
                }
                catch (Exception)
                {
                }
            });
        }
        public event EventHandler ItemSelected;

        #region Properties
        /// <summary>
        /// The collection lives in the list view's ItemsSource; the getter yields null if
        /// ItemsSource is unset or holds another type.
        /// </summary>
        public ObservableCollection<ListItem> Items
        {
            get { return InsDocsView.ItemsSource as ObservableCollection<ListItem>; }
            set { InsDocsView.ItemsSource = value; }
        }

        #endregion

        #region Control events handling

        /// <summary>
        /// A null SelectedItem, as on deselection, keeps the previous selection. The preview is
        /// then reloaded from the kept path, and the event is passed on to ItemSelected
        /// subscribers.
        /// </summary>
        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                _selectedItem = e.SelectedItem as ListItem;
            }
            var image = _selectedItem?.Value as string;
            ImageS.Source = ImageSource.FromFile(image);
            OnItemSelected(e);
        }
        
        private void OnItemSelected(SelectedItemChangedEventArgs e)
        {
            ItemSelected?.Invoke(this, e);
        }
        #endregion

        /// <summary>
        /// Lets outside code rebuild the list after the model's attachments change elsewhere.
        /// </summary>
        public void RefreshInsertions()
        {
            Reload();
        }

        /// <summary>
        /// Pinch state kept between gesture events: the scale at gesture start, the running scale,
        /// and the pan offsets saved at the end of the last gesture.
        /// </summary>
        private double startScale, currentScale;
        private double xOffset, yOffset;
        private ListItem _selectedItem;
        private void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            // Перехватить данные о масштабировании
            if (e.Status == GestureStatus.Started)
            {
                // Anchoring at the top-left corner makes scaling grow right and down, which the
                // translation math below relies on.
                startScale = Content.Scale;
                Content.AnchorX = 0;
                Content.AnchorY = 0;
            }
            if (e.Status == GestureStatus.Running)
            {
                // Изменить текущий коэффициент масштабирования
                currentScale += (e.Scale - 1) * startScale;
                currentScale = Math.Max(1, currentScale);

                // Определить точку масштабирования
                var renderedX = Content.X + xOffset;
                // Turns the pinch point, given as a fraction of the view, into a fraction of the
                // scaled content, allowing for the current pan.
                var deltaX = renderedX / Width;
                var deltaWidth = Width / (Content.Width * startScale);
                var originX = (e.ScaleOrigin.X - deltaX) * deltaWidth;

                var renderedY = Content.Y + yOffset;
                var deltaY = renderedY / Height;
                var deltaHeight = Height / (Content.Height * startScale);
                var originY = (e.ScaleOrigin.Y - deltaY) * deltaHeight;

                // Вычислить горизонтальный сдвиг
                var targetX = xOffset - (originX * Content.Width) * (currentScale - startScale);
                // Shifting by origin times the size gained keeps the point under the fingers in
                // place while the content grows.
                var targetY = yOffset - (originY * Content.Height) * (currentScale - startScale);

                // Ограничение значений минимальными  и  максимальными  значениями
                Content.TranslationX =
                    Math.Min(0, Math.Max(targetX, -Content.Width * (currentScale - 1)));
                Content.TranslationY =
                    Math.Min(0, Math.Max(targetY, -Content.Height * (currentScale - 1)));

                // Применить наши изменения к свойствам Scale, TranslationX и TranslationY.
                Content.Scale = currentScale;
            }
            if (e.Status == GestureStatus.Completed)
            {
                // The final translation is saved so the next pinch continues from the current pan
                // and does not jump back.
                xOffset = Content.TranslationX;
                yOffset = Content.TranslationY;
            }
        }
    }
}
