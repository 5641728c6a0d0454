using System;

// The cipher of JvCrypt for the TCP packets: the plain bytes (sequence + packet) XORed with a key stream made
// of the public and private keys, followed by the CRC32 (IEEE) of the plain bytes, for the server to check.
public class JvEncrypt
{
	private long m_public_key;
	private long m_private_key;
	private static uint[] crcTable;

	public void SetPublicKey(long key)
	{
		m_public_key = key;
	}

	public void SetPrivateKey(long key)
	{
		m_private_key = key;
	}

	// len: the bytes written to dst, the 4 bytes of the CRC32 included.
	public void JvEncryptionWithCRC32(int len, byte[] src, ref byte[] dst)
	{
		int n = len - NetDefine.CRC_SIZE;
		uint crc = CRC32(src, n);
		ulong key = (ulong)(m_public_key ^ m_private_key);
		for (int i = 0; i < n; i++)
		{
			dst[i] = (byte)(src[i] ^ (byte)(key >> ((i % 8) * 8)) ^ (byte)i);
		}
		Buffer.BlockCopy(BitConverter.GetBytes(crc), 0, dst, n, NetDefine.CRC_SIZE);
	}

	private static uint CRC32(byte[] data, int len)
	{
		if (crcTable == null)
		{
			uint[] table = new uint[256];
			for (uint i = 0; i < 256; i++)
			{
				uint c = i;
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				table[i] = c;
			}
			crcTable = table;
		}
		uint crc = 0xFFFFFFFFu;
		for (int i = 0; i < len; i++)
			crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
		return crc ^ 0xFFFFFFFFu;
	}
}
