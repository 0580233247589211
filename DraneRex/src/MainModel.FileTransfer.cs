/*
 * Moves files between the terminal and the server inside modal background work. Sending gives the
 * unsent attachments to a worker started from a new thread. When the worker completes, it reports
 * how many were sent and then calls the finish callback. Reading pulls a file from the server in
 * 100 KB portions into a temporary file and saves the position after each portion so that a later
 * call can resume. It then renames the file to its final path, checks the result, offers a retry
 * on error and otherwise calls the caller's handler. A separate routine asks whether to install or
 * delete a newer installation package found in the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Scanner;
using DraneRex.Server;
using Xamarin.Forms;

namespace DraneRex
{
    public partial class MainModel
    {
		#region Отправка файлов
		public void SendFileSRV(IEnumerable<ListItem> notSendedDocs, int procedureType, string procId, string shortProcName, string guid, MainModel model, EventHandler<bool> onfinish)
		{
			// Runs after the worker finishes and compares sendedDocs with the number of documents
			// passed in, so 5 documents with 3 sent get the error prefix in front of the message.
			RunWorkerCompletedEventHandler onCompleted = (sndr, ev) =>
				{
                    string message = String.Format("Передано \"{0}\" из \"{1}\" вложенных документов", this.sendedDocs, notSendedDocs.Count());
					if (notSendedDocs.Count() > this.sendedDocs)
					{
						message = "Ошибка передачи данных. " + message;
					}
					DraneRex.Dialogs.MessageBox.Show(message, "Внимание!",
					DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Asterisk, (s, ev1) =>
					{
						// The finish callback gets true whether or not every document was sent,
						// and only after the user closes the message.
						onfinish(this, true);
					});
				};

			System.Threading.Thread th = new System.Threading.Thread(delegate()
			{
				// The worker gets its own List copied from the sequence passed in.
				List<ListItem> notSended = new List<ListItem>(notSendedDocs);

				TaskWorkEventHandler<List<ListItem>, object[], ModalWorkerProgress> f = (sndr, ev) =>
					{
						this.SendFileSRV(notSended, 0, procId, shortProcName, guid, model, ev);
						ev.Result = new object[] { true };
					};

				ModalWorker.Work<List<ListItem>, object[], ModalWorkerProgress>(notSended, f, onCompleted, "");
			});
			th.Start();
		}
		#endregion Отправка файлов

		#region Загрузка файла с сервера
        /// <summary>
        /// Downloads fileData into filePathTemp and hands the outcome to readFileCompletedHandler.
        /// filePathTemp must end with _TEMP, since that many characters are cut off its end to form
        /// the final name.
        /// </summary>
        private void ReadFileSRV_default(SmtFileLoadData fileData, string header, string errorMessage, string filePathTemp, bool isPersist, EventHandler readFileCompletedHandler)
		{
			string filePath = string.Empty;
			TaskWorkEventHandler<SmtFileLoadData, object[], ModalWorkerProgress> f = (sndr, ev) =>
			{
				const int BYTE = 1;
				const int KILOBYTE = 1024 * BYTE;

				// Each request asks the server for 100 KB, which is 102400 bytes.
				fileData.Portion = 100 * KILOBYTE;

				bool result = false;
				ModalWorkerProgress prog = new ModalWorkerProgress(header);
				prog.CurValue = 0;
				// Progress counts whole kilobytes, so a 250000-byte file gives a maximum of 244.
				prog.MaxValue = Convert.ToInt32(fileData.Length / KILOBYTE);	//в Кб.
				if (isPersist)
				{
					// When resuming, the bar starts at the saved position, capped at the maximum.
					prog.CurValue = Math.Min(prog.MaxValue, Convert.ToInt32(fileData.Position / KILOBYTE));	//в Кб.
				}
				ev.ReportProgress(prog);
				ev.Sleep(500);

				Type[] typeparams = { typeof(bool), typeof(byte[]) };

				bool reachedFileEnd = false;
				while (!reachedFileEnd)
				{
					byte[] bytes = null;
					object[] readResult = TerminalNetConnector.ExecuteBO("TerminalBO", "ReadFilePart", typeparams, new object[] { fileData });
					// Only a reply carrying both an end flag and data is written. Any other reply
					// is skipped and the same portion is requested again.
					if (readResult != null && readResult.Length > 1 && readResult[0] != null && readResult[1] != null)
					{
						ev.Interrogate();

						bytes = readResult[1] as byte[];
						prog.CurValue = Math.Min(prog.MaxValue, Convert.ToInt32((fileData.Position + bytes.Length) / KILOBYTE));
						ev.ReportProgress(prog);

						if (bytes == null)
						{
							throw new BaseException("Загрузка файла прервана.");
						}

						using (FileStream stream = new FileStream(filePathTemp, FileMode.Append, FileAccess.Write))
						{
							stream.Write(bytes, 0, bytes.Length);
							// The position moves by the full portion size, not by the number of
							// bytes received, and is saved with the temp path right after each
							// write so a later download can continue from it.
							fileData.Position += fileData.Portion;

                            UserSettings.SetFileData(fileData, filePathTemp);
							// The server's first returned value says whether this portion was the
							// last one.
							reachedFileEnd = Convert.ToBoolean(readResult[0]);
						}


					}
				}
                // The saved resume data is reset once the whole file has arrived.
                UserSettings.SetFileData(new SmtFileLoadData(string.Empty, 0, 0, 0, 0), filePathTemp);

				result = true;

				filePath = filePathTemp.Substring(0, filePathTemp.Length - _TEMP.Length);

				// Renaming happens only after the last portion is written, so the final path never
				// holds a partial file.
				File.Move(filePathTemp, filePath);

				ev.Result = new object[] { result, filePath };
			};

			RunWorkerCompletedEventHandler being = (sndr, ev) =>
			{
				try
				{
					if (ev.Result == null || ev.Result.Length == 0 || ev.Result[0] == null || !Convert.ToBoolean(ev.Result[0]))
					{
						this.LastException = new Exception(errorMessage);
					}
					else
					{
						this.IsDataReaded = Convert.ToBoolean(ev.Result[0]);
						if (!this.IsDataReaded)
						{
							this.LastException = new Exception(errorMessage);
						}
					}
				}
				catch (Exception ex)
				{
					this.LastException = ex;
				}
				finally
				{
					// If the rename was not reached, filePath is still empty and the temporary
					// file is checked instead.
					string realpath = string.IsNullOrEmpty(filePath) ? filePathTemp : filePath;
					if (File.Exists(realpath))
					{
                        // A non-empty text from GetError deletes the file, reports it and offers a
                        // retry. A retry starts ReadFileSRV again instead of calling the handler,
                        // so the handler runs once the user declines.
                        string error = GetError(fileData, filePath);
                        if (!String.IsNullOrEmpty(error))
						{
							File.Delete(realpath);
                            ErrorHandler.Report(new BaseException(error), (s2, ev2) =>
							{
								DraneRex.Dialogs.MessageBox.Show("Повторить чтение файла?", "Внимание!",
								DraneRex.Dialogs.MessageBoxButtons.YesNo, DraneRex.Dialogs.MessageBoxIcon.Question, (s1, ev1) =>
								{
									if (ev1 == DraneRex.Dialogs.DialogResult.Yes)
									{
										this.ReadFileSRV(fileData, header, errorMessage, readFileCompletedHandler);
									}
									else
									{
										readFileCompletedHandler(sndr, ev);
									}
								});
							});
						}
						else
						{
							readFileCompletedHandler(sndr, ev);
						}
					}
					else
					{
						readFileCompletedHandler(sndr, ev);
					}
				}
			};

			ModalWorker.Work(fileData, f, being, "", false);
		}
		#endregion Загрузка файла с сервера

		#region ChakeAKP60

		/// <summary>
		/// Asks whether to install the newer package at localAPKFile and, if declined, whether to
		/// delete it. After a decline onSelect is called with nulls either way, while the install
		/// path passes onSelect on to RefreshVersionLocal.
		/// </summary>
		private void CleanUpAndUpdate(string localAPKFile, EventHandler onSelect)
		{
			var localAPKFileVers = GetVersFile(localAPKFile);

			var mess = "В папке \"" + License.GetTempPath() + "\" обнаружен файл новой версии " + VersionToStr(localAPKFileVers) + "\nУстановить обновление?";
            DraneRex.Dialogs.MessageBox.Show(mess, "Внимание!",
				DraneRex.Dialogs.MessageBoxButtons.YesNo, DraneRex.Dialogs.MessageBoxIcon.Question,
				(sndr, ev) =>
				{
					if (ev == DraneRex.Dialogs.DialogResult.Yes)
					{
						RefreshVersionLocal(localAPKFile, onSelect);
					}
					else
					{
						mess = "Удалить файл " + VersionToStr(localAPKFileVers) + " новой версии?";
						DraneRex.Dialogs.MessageBox.Show(mess, "Внимание!",
							DraneRex.Dialogs.MessageBoxButtons.YesNo, DraneRex.Dialogs.MessageBoxIcon.Question,
							(a, b) =>
							{
								if (b == DraneRex.Dialogs.DialogResult.Yes)
								{
									File.Delete(localAPKFile);
									onSelect(null, null);
								}
								else
								{
									onSelect(null, null);
								}
							});
					}
				});
		}
		#endregion
    }
}
