/*
 * Turns method-call arguments into a tab-delimited text record and back. Serialize walks a value
 * recursively. It writes strings, primitives, decimals, enums and DateTime directly, and flattens
 * collections and other objects into nested tab-joined fields that are quoted as one field.
 * DeserializeRecord splits a record into fields and hands each field, with its expected type, to
 * Deserialize. Deserialize reverses the same rules and rebuilds composite objects through their
 * single public constructor. A composite round-trips only when the order of its public properties
 * matches the order of its constructor parameters, because one side reads properties and the other
 * fills constructor arguments by position.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using DraneRex.Core;

namespace DraneRex.Server
{
	/// <summary>
	/// Сериализация и десериализация значений параметров для запросов методов бизнес-объектов.
	/// </summary>
	internal static class ParameterSerializer
	{
		/// <summary>
		/// Сериализует значение в строку.
		/// </summary>
		/// <remarks>Все значимые типы сериализуется в invariant-формат. Пустые поля не сериализуются.</remarks>
		/// <param name="value">Сохраняемое значение.</param>
		public static string Serialize(object value)
		{
			// Xml.Serialize(Stream, Object) не использовался из-за большого размера мусора.

			if (value == null)
				return String.Empty;

			// The checks run in this order, so a string is caught before the IEnumerable test,
			// which it would otherwise also pass as a sequence of chars.
			Type type = value.GetType();

			if (type == typeof(String))
				return CommaSeparatedCollection.ToQuotedIfNeed((string)value, '\x09', '\x07');

			// IsPrimitive covers int, bool, char, double and the like but not decimal, hence the
			// extra test; invariant culture keeps a dot as separator, e.g. 1.5m becomes "1.5".
			if (type.IsPrimitive || type == typeof(Decimal))
				return Convert.ToString(value, CultureInfo.InvariantCulture);

			// An enum is written as its underlying integer, e.g. a member with value 3 becomes
			// "3"; Deserialize reads it back with Enum.Parse, which accepts numeric strings.
			if (type.IsEnum)
				return Convert.ToString(Convert.ChangeType(value, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

			if (type == typeof(DateTime))
			{
				DateTime dt = (DateTime)value;
				// This pattern must match the one in Deserialize exactly; milliseconds and the
				// DateTime kind are not written.
				return dt.ToString("dd.MM.yyyy-HH:mm:ss", CultureInfo.InvariantCulture);
			}

			System.Collections.IEnumerable elements = value as System.Collections.IEnumerable;
			if (elements == null)
			{
				// A non-collection object becomes its public property values, each serialized
				// recursively and joined by tabs; a null property leaves an empty field between
				// tabs.
				PropertyInfo[] properties = type.GetProperties();
				StringBuilder builder = new StringBuilder();
				for (int i = 0; i < properties.Length; i++)
				{
					if (i > 0)
						builder.Append('\x09');
					builder.Append(Serialize(properties[i].GetValue(value, null)));
				}
				return CommaSeparatedCollection.ToQuotedIfNeed(builder.ToString(), '\x09', '\x07');
			}
			else
			{
				// Each element is serialized recursively; an empty collection yields an empty
				// string, which the array branch of Deserialize turns into a zero-length array.
				StringBuilder builder = new StringBuilder();
				bool hasItem = false;
				int count = 0;
				foreach (object item in elements)
				{
					if (hasItem)
						builder.Append('\x09');
					else
						hasItem = true;
					builder.Append(Serialize(item));
					count++;
				}
				return CommaSeparatedCollection.ToQuotedIfNeed(builder.ToString(), '\x09', '\x07');
			}
		}

		/// <summary>
		/// Десериализует полную PXR-запись.
		/// </summary>
		/// <param name="data">PXR-запись.</param>
		/// <param name="parameters">Типы параметров.</param>
		/// <returns>Массив объектов параметров.</returns>
		public static object[] DeserializeRecord(string data, Type[] parameters)
		{
			if (parameters == null)
				throw new ArgumentNullException("parameters");

			CommaSeparatedCollection collection = new CommaSeparatedCollection(data, '\x09', '\x07');
			object[] result = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				// Fields missing at the end of the record give null for their parameters, and
				// fields beyond the parameter count are ignored.
				if (i < collection.Count)
					result[i] = Deserialize(CommaSeparatedCollection.FromQuotedIfNeed(collection[i], '\x07'), parameters[i]);
				else
					result[i] = null;
			}

			return result;
		}

		/// <summary>
		/// Десериализует значение.
		/// </summary>
		/// <param name="value">Сериализованное значение.</param>
		/// <param name="type">Тип десериализуемого объекта.</param>
		/// <returns>Десериализованный объект.</returns>
		private static object Deserialize(string value, Type type)
		{
			// Xml.Serialize(Stream, Object) не использовался из-за большого размера мусора.

			if (type == null)
				return null;

			// byte[] is tested before the general array branch, so its text is read as Base64
			// rather than as separate elements.
			if (type == typeof(byte[]))
			{
				if (String.IsNullOrEmpty(value))
					return null;
				return Convert.FromBase64String(value);
			}

			if (type.IsArray)
			{
				Type itemType;
				itemType = type.GetElementType();
				if (itemType == null)
					itemType = typeof(object);
				// An empty field gives a zero-length array, not null.
				if (String.IsNullOrEmpty(value))
					return Array.CreateInstance(itemType, 0);
				CommaSeparatedCollection items = new CommaSeparatedCollection(value, '\x09', '\x07');
				Array result = Array.CreateInstance(itemType, items.Count);
				for (int i = 0; i < items.Count; i++)
					result.SetValue(Deserialize(CommaSeparatedCollection.FromQuotedIfNeed(items[i], '\x07'), itemType), i);
				return result;
			}

			// An empty field gives null rather than zero, so callers that unbox the result must
			// allow for a missing value.
			if (type.IsPrimitive || type == typeof(Decimal))
			{
				if (String.IsNullOrEmpty(value))
					return null;
				return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			}

			if (type.IsEnum)
			{
				if (String.IsNullOrEmpty(value))
					return null;
				return Enum.Parse(type, value);
			}

			if (type == typeof(string))
				return CommaSeparatedCollection.FromQuotedIfNeed(value, '\x07');

			// ParseExact throws FormatException on an empty or differently shaped field.
			if (type == typeof(DateTime))
				return DateTime.ParseExact(value, "dd.MM.yyyy-HH:mm:ss", CultureInfo.InvariantCulture);

			{
				CommaSeparatedCollection properties = new CommaSeparatedCollection(value, '\x09', '\x07');
				ConstructorInfo[] constructors = type.GetConstructors();
				// GetConstructors returns only public instance constructors, so a type with none
				// or with several is rejected.
				if (constructors.Length != 1)
					throw new InternalException(String.Format(CultureInfo.InvariantCulture,
						"Тип {0} должен иметь единственный доступный конструктор экземпляра", type));
				ParameterInfo[] constructorParameters = constructors[0].GetParameters();
				object[] constructorArguments = new object[constructorParameters.Length];
				// If there are fewer fields than constructor parameters, the trailing arguments
				// stay null. If there are more fields, the extra ones are ignored.
				for (int i = 0; i < constructorArguments.Length && i < properties.Count; i++)
					constructorArguments[i] = Deserialize(CommaSeparatedCollection.FromQuotedIfNeed(properties[i], '\x07'),
						constructorParameters[i].ParameterType);

				return constructors[0].Invoke(constructorArguments);
			}
		}
	}
}
