using System.Globalization;
using System.Text;

namespace common.util
{
	public static class StringUtil
	{
		/// <summary>Joins path or URL parts with one "/" between them; empty parts are skipped.</summary>
		public static string CombinePath(params string[] parts)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string part in parts)
			{
				if (string.IsNullOrEmpty(part))
					continue;
				if (sb.Length == 0)
				{
					sb.Append(part);
					continue;
				}
				if (sb[sb.Length - 1] != '/')
					sb.Append('/');
				sb.Append(part.TrimStart('/'));
			}
			return sb.ToString();
		}

		/// <summary>1234 as "1,234".</summary>
		public static string ToCurrencyFormat(int value)
		{
			return value.ToString("#,0", CultureInfo.InvariantCulture);
		}
	}
}
