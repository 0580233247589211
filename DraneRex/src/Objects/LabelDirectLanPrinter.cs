/*
 * Sends label bytes straight to a network printer over TCP at the stored address and port.
 * Printlabel builds the bytes with the inherited CreateLabelData and sends them once per copy,
 * with the same error handling by thread as the Bluetooth printer.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;

using System.Net;
using System.Net.Sockets;

using DraneRex.Core;

namespace DraneRex.Objects
{
    public class LabelDirectLanPrinter : LabelData
    {
        public LabelDirectLanPrinter(string ipAddress, int port)
        {
            IpAddress = ipAddress;
            Port = port;
        }

        public override void Printlabel(CardData cardData, int сopies, bool isUpper, CodingIndex coding, bool isExeption = false, bool isMarkedDiscount = true)
        {
            byte[] data = CreateLabelData(cardData, сopies, isUpper, coding, isMarkedDiscount);

            // Null or empty label data means nothing is sent.
            if ((data != null) && (data.Length > 0))
            {
                try
                {
                    Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                    // An invalid address string throws here and ends in the catch below, like a
                    // failed connect.
                    IPAddress address = IPAddress.Parse(IpAddress);
                    IPEndPoint endPoint = new IPEndPoint(address, Port);

                    s.Connect(endPoint);

                    // A do-while loop, so the data is sent at least once, even when the inherited
                    // Copies count is zero or less; unlike the Bluetooth printer there is no wait
                    // between copies.
                    do
                    {
                        //Отправляем данные на устройство
                        s.Send(data);

                        Copies--;

                    } while (Copies > 0);

                    s.Close();
                }
                catch (Exception exc)
                {
                    string mess = "Ошибка взаимодействия с принтером этикетки";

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
