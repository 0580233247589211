/*
 * Sends label bytes to a paired Bluetooth printer found by name. Printlabel scans the bonded
 * devices for one whose Name equals PrinterName, builds the bytes with the inherited
 * CreateLabelData, opens an RFCOMM socket, writes the bytes once per copy and closes it. Failures
 * are reported directly on the main thread; off it they are rethrown as BaseException, and if
 * isExeption is set they are also reported through the main thread.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;

using DraneRex.Core;
using DraneRex.Dialogs;

using Android.Bluetooth;
using Java.Util;

namespace DraneRex.Objects
{
    public class LabelBTPrinter : LabelData
    {
        public LabelBTPrinter(string printerName)
        {
            PrinterName = printerName;
        }

        public override void Printlabel(CardData cardData, int сopies, bool isUpper, CodingIndex coding, bool isExeption = false, bool isMarkedDiscount = true)
        {
            //Ищем устройство с указанным именем
            BluetoothAdapter bta = BluetoothAdapter.DefaultAdapter;
            BluetoothDevice device = null;

            // A missing or disabled adapter leaves device null and ends in the same not-found
            // warning as an unknown name.
            if ((bta != null) && bta.IsEnabled)
            {
                //Получаем список устройств
                var boundedDevices = bta.BondedDevices;

                if ((boundedDevices != null) && (boundedDevices.Count > 0))
                {
                    foreach (var d in boundedDevices)
                    {
                        // Names are compared exactly, and the first match wins.
                        if (d.Name == PrinterName)
                        {
                            device = d;
                            break;
                        }
                    }
                }
            }

            if (device == null)
            {
                MessageBox.Show(string.Format("Bluetooth устройство {0} не найдено", PrinterName), "Предупреждение",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            byte[] data = CreateLabelData(cardData, сopies, isUpper, coding, isMarkedDiscount);

            // Null or empty label data returns silently, without a message.
            if ((data != null) && (data.Length > 0))
            {
                try
                {
                    //Открываем порт
                    BluetoothSocket socket = null;

                    try
                    {
                        var client_id = Java.Util.UUID.FromString("00001101-0000-1000-8000-00805f9b34fb");
                        // Uses the insecure RFCOMM variant with this fixed service UUID; errors
                        // creating it are wrapped with the printer message.
                        socket = device.CreateInsecureRfcommSocketToServiceRecord(client_id);
                    }
                    catch (Exception e)
                    {
                        throw new BaseException("Ошибка взаимодействия с Bluetooth принтером этикетки", e);
                    }

                    try
                    {
                        socket.Connect();
                    }
                    catch (Exception ex)
                    {
                        // If the normal connect fails, the hidden createRfcommSocket method is
                        // called by reflection with the integer 1 and connected again; a second
                        // failure is wrapped and thrown.
                        try
                        {
                            socket = (BluetoothSocket)device.Class.GetMethod("createRfcommSocket", new Java.Lang.Class[] { Java.Lang.Integer.Type }).Invoke(device, new Java.Lang.Object[] { 1 });

                            socket.Connect();
                        }
                        catch (Exception e)
                        {
                            throw new BaseException("Ошибка взаимодействия с Bluetooth принтером этикетки", e);
                        }
                    }

                    var os = socket.OutputStream;

                    os.Flush();

                    // A do-while loop, so the data is written at least once, even when the
                    // inherited Copies count is zero or less, with a 300 ms wait after each write.
                    do
                    {
                        //Отправляем данные на устройство
                        os.Write(data, 0, data.Length);

                        System.Threading.Thread.Sleep(300);

                        Copies--;

                    } while (Copies > 0);

                    //Закрываем порт
                    socket.Close();
                }
                catch (Exception exc)
                {
                    string mess = "Ошибка взаимодействия с принтером этикетки";

                    // The outer catch also receives the BaseException thrown above, so it gets
                    // wrapped again.
                    if (MainThread.IsMainThread == true)
                        ErrorHandler.Report(new BaseException(exc, mess));
                    else
                    {
                        if (isExeption == true)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                ErrorHandler.Report(new BaseException(exc, mess));
                            });
                        }

                        throw new BaseException(exc, mess);
                    }
                }
            }
        }
    }
}
