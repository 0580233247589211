using System;
using System.Security.Cryptography;
using System.Text;

namespace DraneRex.Server
{
	/// <summary>
	/// Шифрование данных регистрации: строки шифруются AES сеансовым ключом,
	/// сам ключ (ключ и вектор инициализации) шифруется открытым ключом RSA сервера.
	/// </summary>
	internal class CryptoCoder : IDisposable
	{
		private readonly Aes _aes = Aes.Create();

		/// <summary>
		/// Шифрует строку сеансовым ключом AES, результат в Base64.
		/// </summary>
		public string EncryptString(string text)
		{
			byte[] data = Encoding.UTF8.GetBytes(text);
			using (ICryptoTransform encryptor = _aes.CreateEncryptor())
				return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
		}

		/// <summary>
		/// Шифрует сеансовый ключ открытым ключом RSA сервера (XML), результат в Base64.
		/// </summary>
		public string EncryptKeyRSA(string publicKey)
		{
			byte[] key = new byte[_aes.Key.Length + _aes.IV.Length];
			_aes.Key.CopyTo(key, 0);
			_aes.IV.CopyTo(key, _aes.Key.Length);
			using (RSA rsa = RSA.Create())
			{
				rsa.FromXmlString(publicKey);
				return Convert.ToBase64String(rsa.Encrypt(key, RSAEncryptionPadding.OaepSHA1));
			}
		}

		public void Dispose()
		{
			_aes.Dispose();
		}
	}
}
