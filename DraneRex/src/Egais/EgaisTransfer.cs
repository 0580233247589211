/*
 * Talks to an EGAIS UTM over plain HTTP at the configured address and port. Test checks the
 * connection with a GET and reports only through message boxes. CheckMark builds a QueryFilter XML
 * document for one mark code with our FSRAR_ID, posts it synchronously and returns the decoded
 * result or an error text.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Xml;
using DraneRex.Dialogs;

namespace DraneRex.Egais
{
	/// <summary>
	/// Класс для управления сетевыми запросами к удаленному сервису.
	/// </summary>
	public class EgaisTransfer
	{
		public const string RESULTOK = "Проверка УТМ ЕГАИС пройдена.";

		private readonly string _fsrarId;
		private readonly string _url;

		#region Открытые инструменты класса

		/// <summary>
		/// Конструктор класса.
		/// </summary>
		/// <param name="fsrarId"></param>
		/// <param name="address"></param>
		/// <param name="port"></param>
		public EgaisTransfer(string fsrarId, string address, string port)
		{
			_fsrarId = fsrarId;
			// Base address only; each request appends its own path.
			_url = $"http://{address}:{port}";
		}

		/// <summary>
		/// Success needs status 200 and a non-empty body. Every outcome, including exceptions, is
		/// shown in a message box and nothing is returned.
		/// </summary>
		public async System.Threading.Tasks.Task Test()
		{
			try
			{
				using (var client = new HttpClient())
				{
					var responseMessage = await client.GetAsync(_url + "/opt/out?refresh=true");

					if ((int)(responseMessage.StatusCode) == 200)
					{
						var responseText = await responseMessage.Content.ReadAsStringAsync();
						if (string.IsNullOrEmpty(responseText))
						{
							MessageBox.Show("Ошибка прямого соединения с УТМ ЕГАИС.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
						MessageBox.Show("Тест соединения с УТМ успешен.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}

					MessageBox.Show("Ошибка прямого соединения с УТМ ЕГАИС.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show("Ошибка прямого соединения с УТМ ЕГАИС.\n" + exp.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		public string CheckMark(string markCode)
		{
			// Thrown before the try block, so this exception reaches the caller instead of
			// becoming the error text.
			if (string.IsNullOrWhiteSpace(markCode))
				throw new ArgumentNullException("markCode");

			var document = new EgaisXmlDocWriterQueryFilter();
			document.AppendRootDoc(_fsrarId);
			document.AppendQueryFilter(new string[] { markCode });

			try
			{
				using (var client = new HttpClient())
				{
					// The XML is sent as a multipart form part named xml_file with the file name
					// QueryFilter.xml.
					var content = new StreamContent(new MemoryStream(Encoding.UTF8.GetBytes(document.OuterXml)));
					content.Headers.ContentType = new MediaTypeHeaderValue("application/xml");
					content.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data");
					content.Headers.ContentDisposition.Name = "xml_file";
					content.Headers.ContentDisposition.FileName = "QueryFilter.xml";

					var formData = new MultipartFormDataContent { content };

					// Blocks on .Result, so the calling thread waits for the whole exchange.
					var response = client.PostAsync(_url + "/opt/in/QueryFilter", formData).Result;
					var htmlLines = response.Content.ReadAsStringAsync().Result;

					var answerXml = new XmlDocument();
					// External resources are not resolved while parsing the reply.
					answerXml.XmlResolver = null;
					answerXml.LoadXml(htmlLines.ToString());

					// Returns the result text or the UTM's own error text. Decode exceptions land
					// in the catch below and become the fixed connection error string.
					return EgaisXmlDocWriter.DecodeQueryFilterReply(answerXml);
				}
			}
			catch (System.Exception)
			{
				return "Ошибка соединения с УТМ";
			}
		}

		#endregion // Открытые инструменты класса
	}
}
