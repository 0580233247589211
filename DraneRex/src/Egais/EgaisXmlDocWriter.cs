using System;
using System.Globalization;
using System.Xml;
using DraneRex.Core;

namespace DraneRex.Egais
{
	/// <summary>
	/// Класс для записи ЕГАИС документов в файл формата XML.
	/// </summary>
	public class EgaisXmlDocWriter : XmlDocument
	{
		#region Закрытые поля класса

		// Корневой элемент файла.
		private XmlElement _root;

		#endregion // Закрытые поля класса

		#region Защищенные константы класса

		// XML-тэги.
		protected const string TagDocuments = "Documents";
		protected const string TagDocument = "Document";
		private const string TagReplyFilter = "ReplyFilter";
		private const string TagResult = "result";
		private const string TagOwner = "Owner";

		#endregion // Защищенные константы класса

		#region Закрытые константы класса

		// Пространство имен.
		private const string _NamespaceNS = "http://fsrar.ru/WEGAIS/WB_DOC_SINGLE_01";
		// Префиксы имен.
		private const string _PrefixNS = "ns";
		// Пространство имен стандарта XMLSchema.
		private const string _NamespaceXSI = @"http://www.w3.org/2001/XMLSchema-instance";

		#endregion // Закрытые константы класса

		#region Защищенные свойства класса

		// Корневой элемент файла.
		protected XmlElement Root
		{
			get { return _root; }
		}

		#endregion

		#region Закрытые поля класса

		// Элемент документа <Document>.
		private XmlElement _document;

		#endregion // Закрытые поля класса

		#region Защищенные свойства класса

		// Элемент документа <Document>.
		protected XmlElement Document
		{
			get { return _document; }
		}

		#endregion // Защищенные свойства класса		

		#region Открытые инструменты класса

		//
		// Summary:
		//     Добавляет корневой элемент и заполняет его шапку. Обязательный метод.
		//
		// Parameters:
		//   ourFsRarId:
		//     FSRAR_ID нашей организации.
		//
		// Exceptions:
		//   T:System.ArgumentNullException:
		//     ourFsRarId is null or String.Empty.
		public virtual void AppendRootDoc(string ourFsRarId)
		{
			if (string.IsNullOrEmpty(ourFsRarId))
				throw new ArgumentNullException("ourFsRarId");
			// The root may be built only once per document; a second call would add a second root,
			// which XmlDocument rejects.
			if (_root != null)
				throw new InvalidOperationException("Повторный вызов AppendRootXXX запрещён");

			//
			// Добавление корневого элемента
			//
			AppendChild(CreateXmlDeclaration("1.0", "UTF-8", null));
			_root = this.CreateElementNS(TagDocuments);
			_root.Attributes.Append(this.CreateAttributeSimple("Version", "1.0"));
			// The namespace declarations are added as plain attributes so the output keeps the
			// "xsi" and "ns" prefixes exactly.
			_root.Attributes.Append(this.CreateAttributeSimple("xmlns:xsi", _NamespaceXSI));
			_root.Attributes.Append(this.CreateAttributeSimple("xmlns:ns", _NamespaceNS));

			// тэг документа
			var owner = this.CreateElementNS(TagOwner);
			var elemrId = this.CreateElementSimpleNS("FSRAR_ID", ourFsRarId);
			owner.AppendChild(elemrId);
			_root.AppendChild(owner);

			// Основной тэг
			_document = this.CreateElementNS(TagDocument);
			_root.AppendChild(_document);

			// The root is attached last, after Owner and Document are inside it, so Root and
			// Document are usable by subclasses only after this call.
			AppendChild(_root);
		}

		//
		// Summary:
		//     Расшифровывает ответ сервера 
		//
		// Parameters:
		//   reply:
		//     Ответ сервера.
		//
		// Exceptions:
		//   T:System.ArgumentNullException:
		//     reply is null.
		//   T:DraneRex.Egais.EgaisTransferException:
		//     Ответ не распознан или содержит ошибку.
		public static void DecodeTestReply(XmlDocument reply)
		{
			if (reply == null)
				throw new ArgumentNullException("reply");

			var nodeA = FindNode(reply, "A");
			if (nodeA == null)
				throw new EgaisTransferException("Ответ УТМ ЕГАИС не распознан.");

			// Ошибка есть
			var nodeError = FindNode(nodeA, "error");
			if (nodeError != null)
				throw new EgaisTransferException(nodeError.InnerText);
		}

		#endregion // Открытые инструменты класса

		#region Защищенные инструменты класса

		/// <summary>
		/// Вспомогательный метод для создания атрибутов.
		/// </summary>
		/// <param name="name">Имя атрибута.</param>
		/// <param name="value">Значения атрибута.</param>
		protected XmlAttribute CreateAttributeSimple(string name, string value)
		{
			var xmlAttribute = this.CreateAttribute(name);
			xmlAttribute.Value = value;

			return xmlAttribute;
		}

		/// <summary>
		/// Преобразование даты в текст
		/// </summary>
		/// <param name="date">Преобразуемая дата.</param>
		/// <returns>Преобразованная строка даты:ddMMyyHHmm</returns>
		protected string ToDateWithTime(DateTime date)
		{
			// Invariant culture keeps digits Western regardless of device locale; 5 March 2021
			// 14:07 becomes "0503211407".
			return date.ToString("ddMMyyHHmm", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Преобразование числа в текст
		/// </summary>
		/// <param name="value">Преобразуемая число.</param>
		/// <param name="precision">Количество знаков после запятой.</param>
		/// <returns>Преобразованная строка числа.</returns>
		protected string ToDecimal(decimal value, int precision)
		{
			// Negative precision is clamped to zero; ToDecimal(12.345m, 2) gives "12.35" and
			// ToDecimal(7m, -1) gives "7".
			var format = "F" + Math.Max(0, precision).ToString(CultureInfo.InvariantCulture);
			return value.ToString(format, CultureInfo.InvariantCulture);
		}

		//
		// Summary:
		//     Ищет дочерний узел.
		//
		// Parameters:
		//   parent:
		//     Родитель.
		//
		//   nodeName:
		//     Имя дочернего тэга.
		//
		// Returns:
		//     Найденный узел или null.
		protected static XmlNode FindNode(XmlNode parent, string nodeName)
		{
			if (parent == null)
				return null;

			// Цикл по дочерним узлам
			foreach (XmlNode node in parent.ChildNodes)
			{
				// Matching is on LocalName only, so any prefix or namespace matches, and only
				// direct children are searched; the first match wins.
				if (node.LocalName == nodeName)
					return node;
			}
			return null;
		}


		//
		// Summary:
		//     Вспомогательный метод для создания элементов.
		//
		// Parameters:
		//   prefix:
		//     Префикс имен.
		//
		//   name:
		//     Имя элемента.
		//
		//   namespaceURI:
		//     URI пространства имен. 
		//
		//   value:
		//     Значение элемента.
		//
		// Returns:
		//     Созданный элемент.
		protected XmlElement CreateElementSimple(string prefix, string name, string namespaceURI, string value)
		{
			XmlElement el = CreateElement(prefix, name, namespaceURI);
			el.AppendChild(CreateTextNode(value));

			return el;
		}

		/// <summary>
		/// Вспомогательный метод для создания элементов в пространстве имен документа.
		/// </summary>
		/// <param name="name">Имя элемента.</param>
		/// <returns>Созданный элемент.</returns>
		protected XmlElement CreateElementNS(string name)
		{
			return this.CreateElement(_PrefixNS, name, _NamespaceNS);
		}

		/// <summary>
		/// Вспомогательный метод для создания элементов с простым типом содержимого.
		/// </summary>
		/// <param name="name">Имя элемента.</param>
		/// <param name="value">Содержимое элемента.</param>
		/// <returns>Созданный элемент.</returns>
		protected XmlElement CreateElementSimpleNS(string name, string value)
		{
			return this.CreateElementSimple(_PrefixNS, name, _NamespaceNS, value);
		}

		//
		// Summary:
		//     Расшифровывает ответ сервера 
		//
		// Parameters:
		//   reply:
		//     Ответ сервера.
		//
		// Returns:
		//     Результат проверки или текст ошибки из ответа.
		//
		// Exceptions:
		//   T:System.ArgumentNullException:
		//     reply is null.
		//   T:DraneRex.Egais.EgaisTransferException:
		//     Ответ не распознан.
		public static string DecodeQueryFilterReply(XmlDocument reply)
		{
			if (reply == null)
				throw new ArgumentNullException("reply");

			// Корневой узел
			var nodeDocuments = FindNode(reply, TagDocuments);
			if (nodeDocuments == null)
			{
				var nodeA = FindNode(reply, "A");
				if (nodeA == null)
					throw new EgaisTransferException("Ответ УТМ ЕГАИС не распознан (3).");

				var nodeErr = FindNode(nodeA, "error");
				if (nodeErr == null)
					throw new EgaisTransferException("Ответ УТМ ЕГАИС не распознан (3.1).");

				var err = nodeErr.InnerText.Trim();
				// An empty or whitespace-only error text is treated as unrecognised rather than
				// returned.
				if (string.IsNullOrEmpty(err))
					throw new EgaisTransferException("Ответ УТМ ЕГАИС не распознан (3.2).");

				return err;
			}

			// Кроме корневого есть еще и тэг "Document"
			var nodeDocument = FindNode(nodeDocuments, TagDocument);
			if (nodeDocument == null)
				throw new EgaisTransferException("Ответ УТМ ЕГАИС не распознан (4).");

			// Кроме корневого есть еще и тэг "ReplyFilter"
			var nodeReplyFilter = FindNode(nodeDocument, TagReplyFilter);
			if (nodeReplyFilter == null)
				throw new EgaisTransferException("Ответ УТМ ЕГАИС не распознан (5).");

			var nodeResult = FindNode(nodeReplyFilter, TagResult);
			if (nodeResult == null)
				throw new EgaisTransferException("Ответ УТМ ЕГАИС не распознан (6).");

			var res = nodeResult.InnerText;
			if (string.IsNullOrEmpty(res))
				throw new EgaisTransferException("Ответ УТМ ЕГАИС не распознан (7).");

			// Emptiness is tested before trimming, so a whitespace-only result passes and returns
			// an empty string.
			return res.Trim();
		}

		#endregion // Защищенные инструменты класса
	}
}
