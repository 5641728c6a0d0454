using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace DaldaRo
{
	/// <summary>
	/// Body of a game API request or response: the object as JSON (UTF-8); with a key, that JSON
	/// AES-128 encrypted (CBC, PKCS7; key and IV = the key string's UTF-8 bytes, cut or zero-padded to 16)
	/// and sent as Base64 text. The client and the server stand-in both use this.
	/// </summary>
	public static class HttpPacket
	{
		public static string Encode(object value, string key)
		{
			string json = JsonConvert.SerializeObject(value);
			if (string.IsNullOrEmpty(key))
			{
				return json;
			}

			using (Aes aes = CreateAes(key))
			using (ICryptoTransform encryptor = aes.CreateEncryptor())
			{
				byte[] plain = Encoding.UTF8.GetBytes(json);
				return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
			}
		}

		public static T Decode<T>(string body, string key)
		{
			string json = body;
			if (!string.IsNullOrEmpty(key))
			{
				using (Aes aes = CreateAes(key))
				using (ICryptoTransform decryptor = aes.CreateDecryptor())
				{
					byte[] cipher = Convert.FromBase64String(body);
					json = Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
				}
			}

			return JsonConvert.DeserializeObject<T>(json);
		}

		private static Aes CreateAes(string key)
		{
			byte[] bytes = new byte[16];
			byte[] keyBytes = Encoding.UTF8.GetBytes(key);
			Array.Copy(keyBytes, bytes, Math.Min(keyBytes.Length, bytes.Length));

			Aes aes = Aes.Create();
			aes.KeySize = 128;
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;
			aes.Key = bytes;
			aes.IV = bytes;
			return aes;
		}
	}
}
