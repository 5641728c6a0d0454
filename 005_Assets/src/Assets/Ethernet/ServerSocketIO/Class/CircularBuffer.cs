/*
 * Stores bytes in a growable ring. Writers append at the tail with PutData. Readers either drain
 * everything with GetOutData, or peek with GetData and then consume with HeadIncrease. Head and
 * tail index one shared array, and one slot is always kept free, so head equal to tail means
 * empty. When a write would not fit, BufferResize doubles the array up to the optional maximum and
 * repacks the unread bytes from index 0. The writing, draining and counting methods lock on the
 * instance; that lock is re-entrant, so their nested calls to each other are allowed.
 */
using UnityEngine;

public class CircularBuffer
{
	private int 			m_nCapacity;
	/// <summary>
	/// A value of zero or less lets BufferResize double without limit.
	/// </summary>
	private int				m_nCapacityMax;
	private byte[]			m_arrMsgBuffer; 
	private int				m_nHeadPos;	
	private int				m_nTailPos;
	
	public CircularBuffer( int size, int maxSize ) 
	{
		m_nHeadPos = 0;							
		m_nTailPos = 0;							
		m_nCapacity = size;
		m_nCapacityMax = maxSize;
		m_arrMsgBuffer = new byte[m_nCapacity]; 
	}
	~CircularBuffer()
	{
		m_arrMsgBuffer = null;
	}
	
	public int GetBufferSize()	{	return m_nCapacity;	}
	public int GetHeadPos()		{	return m_nHeadPos;	}
	public int GetTailPos()		{	return m_nTailPos;	}
	public byte GetHeadData()	{	return m_arrMsgBuffer[m_nHeadPos];	}
	
	public bool PutData(byte data)
	{
		lock (this)
		{
			int 	len = 1;
			// Loops because one doubling may not free enough room; a false from BufferResize means
			// the limit is reached and nothing is written.
			while ( IsOverFlowCondition(len) ) 
			{
				if (!BufferResize()) return false;
			}
			
			m_arrMsgBuffer[m_nTailPos++] = data;
			
			if(m_nTailPos == m_nCapacity) 
				m_nTailPos = 0;
			
			return true;
		}
	}
	
	public bool PutData( byte[] data, int len) 
	{
		lock (this) 
		{
			if ( len <= 0) 
			{
				Debug.LogError("CCircularBuffer::PutData len is <= 0");
				return false;
			}
			
			while ( IsOverFlowCondition(len) ) 
			{
				if (!BufferResize()) return false;
			}

			// True when the write reaches or passes the array end. E.g. capacity 8, tail 6, len 4
			// copies 2 bytes to 6..7 and 2 to 0..1, leaving tail 2; with len 2, left is 0 and tail
			// wraps to 0.
			if ( IsIndexOverFlow(len) ) 
			{
				int bytesToEnd = m_nCapacity - m_nTailPos;
				int left = len - bytesToEnd;

				System.Buffer.BlockCopy( data, 0 ,m_arrMsgBuffer, m_nTailPos, bytesToEnd );
				
				if ( left > 0 ) 
				{
					System.Buffer.BlockCopy( data, bytesToEnd ,m_arrMsgBuffer , 0, left  );
					m_nTailPos = left;
				}
				else 
					m_nTailPos = 0;
				
			} 
			else 
			{
				System.Buffer.BlockCopy( data, 0 ,m_arrMsgBuffer , m_nTailPos , len  );
				m_nTailPos += len;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Copies len bytes from the head into data without moving the head, so a message can be
	/// inspected and then consumed with HeadIncrease; a span that wraps is copied in two parts.
	/// </summary>
	public void GetData( byte[] data, int len ) 
	{
		if ( len < ( m_nCapacity - m_nHeadPos ) ) 
			System.Buffer.BlockCopy( m_arrMsgBuffer, m_nHeadPos, data, 0, len );
		else 
		{
			int bytesToEnd = m_nCapacity - m_nHeadPos;
			int left = len - bytesToEnd;
			
			System.Buffer.BlockCopy( m_arrMsgBuffer, m_nHeadPos, data, 0, bytesToEnd );
			
			if ( left > 0 ) 
				System.Buffer.BlockCopy( m_arrMsgBuffer, 0, data, bytesToEnd, left );
		}
	}

	/// <summary>
	/// Drains every unread byte into data, which must hold at least GetValidCount bytes, and
	/// returns that count; afterwards head equals tail.
	/// </summary>
	public int	GetOutData( byte[] data) 
	{
		int 	len = 0;
		lock (this) 
		{
			len = GetValidCount();
			int bytesToEnd = m_nCapacity - m_nHeadPos;
			
			if ( len > bytesToEnd ) 
			{
				int left = len - bytesToEnd;
				
				System.Buffer.BlockCopy( m_arrMsgBuffer , m_nHeadPos, data, 0, bytesToEnd );
				System.Buffer.BlockCopy( m_arrMsgBuffer , 0 , data, bytesToEnd, left );
				
				m_nHeadPos = left;
			} 
			else 
			{
				System.Buffer.BlockCopy( m_arrMsgBuffer , m_nHeadPos, data, 0 , len);
				
				m_nHeadPos += len;
				
				if ( m_nHeadPos == m_nCapacity ) 
					m_nHeadPos = 0;
			}
		}
		return len;
	}
	
	/// <summary>
	/// Consumes up to increasement bytes, clamped to the unread count, and returns true while
	/// unread bytes remain.
	/// </summary>
	public bool	HeadIncrease( int increasement ) 
	{
		lock (this) 
		{
			if ( increasement > GetValidCount() ) 
				increasement = GetValidCount();
			
			m_nHeadPos += increasement;
			
			m_nHeadPos %= m_nCapacity;
		}
		return ( m_nHeadPos == m_nTailPos) ? false : true ;
	}
	
	public void SetEmpty() 
	{
		lock (this) 
		{
			m_nHeadPos = 0;
			m_nTailPos = 0;
		}
	}
	
	public int GetValidCount() 
	{
		int	len= 0;
		lock (this) 
		{
			len = m_nTailPos - m_nHeadPos;
			
			// E.g. capacity 8, head 6, tail 2: 2 - 6 = -4, plus 8 gives 4 unread bytes.
			if ( len < 0 ) 
				len = m_nCapacity + len;
		}
		return len;
	}
	
	public int GetFragmentSize() 
	{
		lock (this) 
		{
			// Counts the unread bytes lying contiguously from the head, stopping at the array end
			// when the data wraps.
			return ( m_nHeadPos <= m_nTailPos ) ? m_nTailPos - m_nHeadPos : m_nCapacity - m_nHeadPos;
		}
	}
	
	protected bool IsOverFlowCondition(int len) 
	{
		lock (this) 
		{
			// Using >= makes a write that would fill the last free slot count as overflow, which
			// keeps head and tail apart unless the buffer is empty.
			return len >= ( m_nCapacity - GetValidCount() )  ? true : false;
		}
	}
	
	protected bool IsIndexOverFlow( int len) 
	{
		lock (this) 
		{
			return len + m_nTailPos >= m_nCapacity ? true : false;
		}
	}
	
	/// <summary>
	/// E.g. capacity 4 with maximum 16 grows to 8, then 16, then fails because 32 exceeds 16. On
	/// success the unread bytes are drained, the indices reset, and the bytes rewritten from index
	/// 0 of the new array.
	/// </summary>
	protected bool BufferResize() 
	{
		if(m_nCapacityMax > 0 && m_nCapacity * 2 > m_nCapacityMax)
		{
			Debug.LogError("m_nCapacity: "+m_nCapacity+" m_nCapacityMax: "+m_nCapacityMax);
			return false; 
		}
		
		lock (this) 
		{
			byte[] pData = new byte[GetValidCount()];
			int nLen = GetOutData(pData);
			
			SetEmpty();
			
			m_nCapacity *= 2;
			m_arrMsgBuffer = new byte[m_nCapacity];
			
			if ( nLen > 0 ) 
				PutData( pData, nLen );
		}
		
		Debug.Log("BufferResize: "+m_nCapacity);
		return true;
	}
}
