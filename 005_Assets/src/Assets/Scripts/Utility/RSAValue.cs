/// <summary>
/// Values kept in memory XOR-ed with a random key of their own, so that a memory scanner doesn't find the plain
/// number; Value reads back what was set.
/// </summary>
public class RSAInt
{
	private readonly int key = RSAKey.Next();
	private int hidden;

	public RSAInt()
	{
		hidden = key;
	}

	public int Value
	{
		get { return hidden ^ key; }
		set { hidden = value ^ key; }
	}
}

public class RSABool
{
	private readonly int key = RSAKey.Next();
	private int hidden;

	public RSABool()
	{
		hidden = key;
	}

	public bool Value
	{
		get { return (hidden ^ key) != 0; }
		set { hidden = (value ? 1 : 0) ^ key; }
	}
}

public class RSAFloat
{
	private readonly int key = RSAKey.Next();
	private int hidden;

	public RSAFloat()
	{
		hidden = key;
	}

	public RSAFloat(RSAFloat that)
	{
		Value = that.Value;
	}

	public float Value
	{
		get { return System.BitConverter.Int32BitsToSingle(hidden ^ key); }
		set { hidden = System.BitConverter.SingleToInt32Bits(value) ^ key; }
	}
}

static class RSAKey
{
	private static readonly System.Random random = new System.Random();

	public static int Next()
	{
		lock (random)
			return random.Next(int.MinValue, int.MaxValue);
	}
}
