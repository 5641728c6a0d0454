using System;

/// <summary>
/// An enum's values in order: statically Values()/Size(), and per instance the ordinal and name of a value.
/// </summary>
public class EnumUtil<T> where T : struct
{
	private static readonly T[] all = (T[])Enum.GetValues(typeof(T));

	public readonly T[] values = all;

	public static T[] Values()
	{
		return all;
	}

	public static int Size()
	{
		return all.Length;
	}

	public int Ordinal(T value)
	{
		return Array.IndexOf(all, value);
	}

	public string GetName(T value)
	{
		return Enum.GetName(typeof(T), value);
	}
}
