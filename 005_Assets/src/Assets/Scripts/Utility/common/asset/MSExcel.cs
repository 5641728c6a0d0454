using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ExcelDataReader;

namespace common.asset
{
	/// <summary>Where a workbook comes from: its bytes, as downloaded or shipped in a TextAsset.</summary>
	public enum ExcelSourceType
	{
		binary,
	}

	/// <summary>
	/// A cursor over an .xls workbook read whole into memory. Rows and columns are named as Excel shows them:
	/// getCellInt(5, 'C') reads cell C5 of the current sheet and puts the cursor there; getNextCell*() moves the
	/// cursor one column right and reads that cell. An empty or missing cell reads as 0, "" or false.
	/// </summary>
	public class MSExcel
	{
		public class Sheet
		{
			internal readonly List<object[]> rows = new List<object[]>();

			/// <summary>The 0-based index of the last row (row lastRowNum + 1 in Excel).</summary>
			public int getLastRowNum()
			{
				return rows.Count - 1;
			}

			internal object Get(int row, int col)
			{
				if (row < 1 || row > rows.Count)
					return null;
				object[] cells = rows[row - 1];
				return col < cells.Length ? cells[col] : null;
			}
		}

		private readonly List<Sheet> sheets = new List<Sheet>();
		private int sheetIndex;
		private int row;
		private int col;

		static MSExcel()
		{
			// .xls strings may be stored in a Windows code page.
			System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
		}

		public MSExcel(byte[] bytes, ExcelSourceType type)
		{
			using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(new MemoryStream(bytes)))
			{
				do
				{
					Sheet sheet = new Sheet();
					while (reader.Read())
					{
						object[] cells = new object[reader.FieldCount];
						for (int i = 0; i < cells.Length; i++)
							cells[i] = reader.GetValue(i);
						while (sheet.rows.Count < reader.Depth)
							sheet.rows.Add(new object[0]);
						sheet.rows.Add(cells);
					}
					sheets.Add(sheet);
				} while (reader.NextResult());
			}
		}

		public void setSheet(int index)
		{
			sheetIndex = index;
		}

		public void nextSheet()
		{
			sheetIndex++;
		}

		public Sheet getSheet()
		{
			return sheets[sheetIndex];
		}

		public int getCellInt(int row, char col)
		{
			MoveTo(row, col);
			return ToInt(Current());
		}

		public string getCellString(int row, char col)
		{
			MoveTo(row, col);
			return ToText(Current());
		}

		public float getCellFloat(int row, char col)
		{
			MoveTo(row, col);
			return (float)ToDouble(Current());
		}

		public double getCellDouble(int row, char col)
		{
			MoveTo(row, col);
			return ToDouble(Current());
		}

		public T getCellEnum<T>(int row, char col) where T : struct
		{
			MoveTo(row, col);
			return ToEnum<T>(Current());
		}

		public int getNextCellInt()
		{
			col++;
			return ToInt(Current());
		}

		public string getNextCellString()
		{
			col++;
			return ToText(Current());
		}

		public float getNextCellFloat()
		{
			col++;
			return (float)ToDouble(Current());
		}

		public double getNextCellDouble()
		{
			col++;
			return ToDouble(Current());
		}

		public bool getNextCellBool()
		{
			col++;
			return ToBool(Current());
		}

		public T getNextCellEnum<T>() where T : struct
		{
			col++;
			return ToEnum<T>(Current());
		}

		private void MoveTo(int row, char col)
		{
			this.row = row;
			this.col = char.ToUpperInvariant(col) - 'A';
		}

		private object Current()
		{
			return getSheet().Get(row, col);
		}

		private static string ToText(object value)
		{
			if (value == null)
				return string.Empty;
			if (value is double)
				return ((double)value).ToString(CultureInfo.InvariantCulture);
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		private static double ToDouble(object value)
		{
			if (value is double)
				return (double)value;
			if (value is bool)
				return (bool)value ? 1 : 0;
			double d;
			return double.TryParse(ToText(value).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
		}

		private static int ToInt(object value)
		{
			return (int)ToDouble(value);
		}

		private static bool ToBool(object value)
		{
			if (value is bool)
				return (bool)value;
			string text = ToText(value).Trim();
			return text.Equals("true", StringComparison.OrdinalIgnoreCase) || ToDouble(value) != 0;
		}

		// By name ("UPGRADE_STAR") or by number.
		private static T ToEnum<T>(object value) where T : struct
		{
			if (value is double)
				return (T)Enum.ToObject(typeof(T), (int)(double)value);
			string text = ToText(value).Trim();
			return text.Length == 0 ? default(T) : (T)Enum.Parse(typeof(T), text);
		}
	}
}
