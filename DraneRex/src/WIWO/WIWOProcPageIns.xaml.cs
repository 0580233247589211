/*
 * A page lists a job's attachment files, lets the user capture a photo into that list, preview or
 * zoom the selected file, delete it, and send the files not yet sent, and it also pinch-zooms the
 * page content. SetModel must run before any handler, because every accessor here goes through
 * _model. Each change goes through WIWOModel and then Reload, which rebuilds Items from the model
 * and clears the selection. Camera capture is serialized by a one-slot semaphore, and a successful
 * capture signals its end by throwing a marker exception that OnCamera filters out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PermissionStatus = Plugin.Permissions.Abstractions.PermissionStatus;

namespace DraneRex.WIWO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WIWOProcPageIns : ContentPage
    {
        /// <summary>
        /// Marker text that LoadPhotoAsync throws after a successful capture; OnCamera matches it
        /// by substring in the exception message.
        /// </summary>
        const string CAMERAFINISHEXCEPTIOM = "CAMERAFINISHEXCEPTIOM";

        public event EventHandler ItemSelected;
        public ObservableCollection<ListItem> Items
        {
            // Returns null if ItemsSource is unset or is not an ObservableCollection of ListItem,
            // which the null checks in the handlers rely on.
            get { return InsDocsView.ItemsSource as ObservableCollection<ListItem>; }
            set { InsDocsView.ItemsSource = value; }
        }

        WIWOProcModel _model;

        /// <summary>
        /// Both accessors dereference _model, so they throw a NullReferenceException until SetModel
        /// has run.
        /// </summary>
        WIWOModel       WIWOModel           => _model.WIWOModel;
        Smt_WIWOJob               ProcData              => WIWOModel.ProcData;

        ZoomImageDlg    _zoomDlg;
        private ListItem _selectedItem;
        /// <summary>
        /// Initial and maximum count of one, so a second camera tap waits until the first capture
        /// finishes.
        /// </summary>
        private readonly  SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);

        public WIWOProcPageIns()
        {
            InitializeComponent();

            SizeChanged += OnSizeChanged;
        }

        public void SetModel(WIWOProcModel model)
        {
            _model = model;
            ImageStack.BackgroundColor = BaseControl.BtDisableColor;
            InsertionDocsLayout.BackgroundColor = BaseControl.BtDisableColor;
            InsDocsView.SeparatorColor = BaseControl.BackGroundColor;

            Reload();
        }

        #region Attachments

        private void Reload()
        {
            // A new collection replaces the old one, and the old selected object is no longer
            // listed, so the selection is reset with it.
            Items = new ObservableCollection<ListItem>(WIWOModel.GetInsDocs());
            _selectedItem = null;

            // The preview gets whatever height is left over, for example 800 - 240 - 60 = 500 when
            // the stacks measure those heights.
            ImageStack.HeightRequest = MainStack.Height - InsertionDocsLayout.Height - BottomStack.Height;

            // The send button is shown only when ProcData.IsSended is true.
            btSend.IsVisible = ProcData.IsSended;
        }

        void OnSizeChanged(object sender, EventArgs e)
        {
            // The attachment list is sized from the width, for example a width of 400 gives a
            // height of 120.
            InsDocsView.HeightRequest = MainStack.Width * 0.3;
        }

        async void OnCamera(object sender, EventArgs e)
        {
            await _semaphoreSlim.WaitAsync();
            try
            {
                var cameraStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
                var storageStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
                // Permissions are requested only if either one is missing; the results dictionary
                // then replaces both statuses.
                if (cameraStatus != PermissionStatus.Granted || storageStatus != PermissionStatus.Granted)
                {
	                var results = await CrossPermissions.Current.RequestPermissionsAsync(new[] { Permission.Camera, Permission.Storage });
	                cameraStatus = results[Permission.Camera];
	                storageStatus = results[Permission.Storage];
                }
                
                if (cameraStatus == PermissionStatus.Granted && storageStatus == PermissionStatus.Granted)
                {
                    // A cancelled capture yields null, which LoadPhotoAsync returns on without
                    // throwing, so the handler ends normally.
                    var photo = await MediaPicker.CapturePhotoAsync();
                    await LoadPhotoAsync(photo);
                    // Returning from inside try still runs finally, so the semaphore is released
                    // on every path.
                    return;
                }

                await DisplayAlert("Permissions Denied", "Unable to take photos.", "OK");
            }
            catch (Exception ex)
            {
                // The success marker is swallowed; any other failure is wrapped and reported.
                if (!ex.Message.Contains(CAMERAFINISHEXCEPTIOM))
                {
                    DraneRex.Core.ErrorHandler.Report(new Exception("Ошибка добавления вложения", ex));
                }

            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Copies the captured photo into the insertions folder, shows it in the preview, registers
        /// it with the model and reloads, then throws the marker, so any caller must catch it.
        /// </summary>
        async Task LoadPhotoAsync(FileResult photo)
        {
            if (photo == null)
            {
                return;
            }

            // The name has one-second resolution, for example "DraneRex 05.03.2024_14.07.09.jpg".
            // Two photos taken within the same second map to the same path, and OpenWrite
            // overwrites from the start without truncating.
            string fileName = $"DraneRex {DateTime.Now:dd.MM.yyyy_HH.mm.ss}.jpg";
            string fullPath = License.GetInsertionsPath();
            string newFile  = System.IO.Path.Combine(fullPath, fileName);

            using (var stream = await photo.OpenReadAsync())
            using (var newStream = System.IO.File.OpenWrite(newFile))
                await stream.CopyToAsync(newStream);

            // The preview shows the copied file rather than the photo's original location.
            ImageS.Source = ImageSource.FromFile(newFile);
            WIWOModel.AddInsDoc(newFile);
            Reload();

            throw new Exception(CAMERAFINISHEXCEPTIOM);
        }

        async void OnView(object sender, EventArgs e)
        {
            if (Items == null || Items.Count == 0)
            {
                MessageBox.Show("Файлы вложений отсутствуют!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (_selectedItem == null)
            {
                MessageBox.Show("Выберите вложение для просмотра!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (_zoomDlg == null)
            {
                // A ListItem's Value holds the attachment's full file path.
                string fileName = _selectedItem.Value as string;

                _zoomDlg = new ZoomImageDlg(fileName, (sndr, ev) =>
                {
                    Navigation.PopModalAsync();
                    this._zoomDlg = null;
                });

                await Navigation.PushModalAsync(_zoomDlg);
            }
        }

        void OnDelete(object sender, EventArgs e)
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

            string fileName = _selectedItem.Value as string;
            // The model deletes the entry by its path, and the selection is cleared by the Reload
            // below.
            WIWOModel.DelInsDoc(fileName);
            
            // cleaning possible view
            ImageS.Source = ImageSource.FromFile("");

            Reload();
        }

        public IEnumerable<ListItem> GetNotSendedInsertions()
        {
            // The query is deferred, so it reflects Items at the time it is enumerated; IsChecked
            // marks files that were already sent.
            return Items.Where(x => !x.IsChecked);
        }

        void OnSend(object sender, EventArgs e)
        {
            // Reloading first makes both checks below count the model's current attachments.
            Reload();

            if (Items == null || Items.Count == 0)
            {
                MessageBox.Show("Файлы вложений отсутствуют!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            IEnumerable<ListItem> items = GetNotSendedInsertions();
            // Count() enumerates the deferred query, and Where never returns null.
            if (items == null || items.Count() == 0)
            {
                MessageBox.Show("отсутствуют не переданные файлы вложений.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            MessageBox.Show("Передать не отправленные вложения на сервер?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
            {
                try
                {
                    // The callback that SendInsertedDocs receives reloads the list, so the sent
                    // state shown on each item is refreshed; any exception thrown during the call
                    // is discarded here.
                    WIWOModel.MainModel.SendInsertedDocs(ProcData, ProcData.ProcessID, WIWOModel.SHORT_PROCNAME, ProcData.GUID, WIWOModel.MainModel, (sndr2, ev2) =>
                    {
                        Reload();
                    });
                }
                catch (Exception)
                {
                }
            });

        }

        void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            // A null SelectedItem from a deselection keeps the previous selection, so the preview
            // shows that file again.
            if (e.SelectedItem != null)
            {
                _selectedItem = e.SelectedItem as ListItem;
            }


            string fileName = _selectedItem?.Value as string;

            ImageS.Source = ImageSource.FromFile(fileName);

            // The event is forwarded even when the selection was cleared, with the original event
            // arguments.
            OnItemSelected(e);
        }

        void OnItemSelected(SelectedItemChangedEventArgs e)
        {
            ItemSelected?.Invoke(this, e);
        }

        /// <summary>
        /// Lets other code refresh the list after the model changes outside this page.
        /// </summary>
        public void RefreshInsertions()
        {
            Reload();
        }

        #endregion

        #region ImageLogic

        /// <summary>
        /// startScale is the scale when a pinch starts, currentScale accumulates across pinches,
        /// and the offsets keep the translation from the last finished pinch.
        /// </summary>
        double startScale    = 1;
        double currentScale  = 1;
        double xOffset       = 0;
        double yOffset       = 0;

        void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (e.Status == GestureStatus.Started)
            {
                // Store the current scale factor applied to the wrapped user interface element,
                // and zero the components for the center point of the translate transform.
                startScale = Content.Scale;
                // A top-left anchor makes scale and translation share one origin, which the offset
                // math below assumes.
                Content.AnchorX = 0;
                Content.AnchorY = 0;
            }
            if (e.Status == GestureStatus.Running)
            {
                // Calculate the scale factor to be applied.
                currentScale += (e.Scale - 1) * startScale;
                // The clamp stops zooming out below the original size; for example, from
                // startScale 1 a pinch step of 0.9 would give 0.9, which becomes 1.
                currentScale = Math.Max(1, currentScale);

                // The ScaleOrigin is in relative coordinates to the wrapped user interface element,
                // so get the X pixel coordinate.
                double renderedX = Content.X + xOffset;
                double deltaX = renderedX / Width;
                double deltaWidth = Width / (Content.Width * startScale);
                double originX = (e.ScaleOrigin.X - deltaX) * deltaWidth;

                // The ScaleOrigin is in relative coordinates to the wrapped user interface element,
                // so get the Y pixel coordinate.
                double renderedY = Content.Y + yOffset;
                double deltaY = renderedY / Height;
                double deltaHeight = Height / (Content.Height * startScale);
                double originY = (e.ScaleOrigin.Y - deltaY) * deltaHeight;

                // Calculate the transformed element pixel coordinates.
                double targetX = xOffset - (originX * Content.Width) * (currentScale - startScale);
                double targetY = yOffset - (originY * Content.Height) * (currentScale - startScale);

                // Apply translation based on the change in origin.
                Content.TranslationX = Math.Min(0, Math.Max(targetX, -Content.Width * (currentScale - 1)));
                Content.TranslationY = Math.Min(0, Math.Max(targetY, -Content.Height * (currentScale - 1)));

                // Apply scale factor.
                Content.Scale = currentScale;
            }
            if (e.Status == GestureStatus.Completed)
            {
                // Store the translation delta's of the wrapped user interface element.
                xOffset = Content.TranslationX;
                yOffset = Content.TranslationY;
            }
        }
        #endregion
    }
}
