/*
 * Holds the key pair handed to JvEncrypt and a packet sequence counter, and forwards encryption to
 * JvEncrypt with room for a CRC. The sequence is static, so every instance shares it. Clear, which
 * is called from Init and from the finalizer, zeroes it for all of them.
 */
using System;

public class JvCrypt
{
	public const int COUNTER_SCOPE		= 10;
	
	private long m_public_key;
	private long m_private_key;
	
	/// <summary>
	/// This is a ushort, so IncSequence wraps from 65535 to 0.
	/// </summary>
	private static ushort m_nSequence	= 0;
	
	private JvEncrypt m_cryptfn = new JvEncrypt();

	public JvCrypt()
	{
	}

	~JvCrypt()
	{
		Clear();
	}

	public void Clear()
	{
		// 초기값으로 Clear 한다.
		m_public_key = 0;
		m_private_key= 0;	
		
		m_nSequence	 = 0;
	}

	public void IncSequence()
	{
		m_nSequence++;
	}

	public ushort GetSequence()
	{
		return m_nSequence;
	}

	public void Init(long nPublicKey, long nPrivateKey)
	{
		Clear();

		m_public_key	= nPublicKey;
		m_private_key	= nPrivateKey;

		m_cryptfn.SetPublicKey(m_public_key);
		m_cryptfn.SetPrivateKey(m_private_key);
	}
	
	private long CreatePrivateKey()
	{
		return 1311768027659139216L;
	}

	private long GetPublicKey()
	{
		return m_public_key;
	}

	private long GetPrivateKey()
	{
		return m_private_key;
	}

	/// <summary>
	/// Draws 8 random bytes, packs them big-endian into a long, and draws again while the result is
	/// 0.
	/// </summary>
	private long CreatePublicKey()
	{
		long result	= 0;
		byte b1, b2, b3, b4, b5, b6, b7, b8;
		bool bEnd	= false;
		System.Security.Cryptography.RandomNumberGenerator r1 = System.Security.Cryptography.RandomNumberGenerator.Create();
		byte[] arrRandom = new byte[8];

		do
		{
			r1.GetBytes(arrRandom);
			
			b1			= arrRandom[0];
			b2			= arrRandom[1];
			b3			= arrRandom[2];
			b4			= arrRandom[3];
			b5			= arrRandom[4];
			b6			= arrRandom[5];
			b7			= arrRandom[6];
			b8			= arrRandom[7];
			
			result		= b1;
			result		<<= 8;
			result		|= b2;
			result		<<= 8;
			result		|= b3;
			result		<<= 8;
			result		|= b4;
			result		<<= 8;
			result		|= b5;
			result		<<= 8;
			result		|= b6;
			result		<<= 8;
			result		|= b7;
			result		<<= 8;
			result		|= b8;
			
			if( result != 0) 
				bEnd = true;
			
		}while (!bEnd);

		return result;
	}

	private bool IsHeader( byte[] chkData)
	{
		if( chkData == null) return false;

		ushort nTemp = (ushort)System.BitConverter.ToInt16(chkData, 0);
	
		// Rejects a leading 2-byte value more than COUNTER_SCOPE above the current sequence; with
		// sequence 5, values up to 15 pass.
		if(nTemp > m_nSequence + COUNTER_SCOPE) return false;

		return true;
	}


	/// <summary>
	/// len is the sequence-plus-data length from ClientSocket; the length passed on also counts
	/// NetDefine.CRC_SIZE.
	/// </summary>
	public void Encrypt(int len, byte[] datain, ref byte[] dataout)
	{
		// 암호화를 한다.
		m_cryptfn.JvEncryptionWithCRC32(len+NetDefine.CRC_SIZE, datain, ref dataout);
	}
}
