/*
 * Unity component that owns the client's server connection as a single instance, frames outgoing
 * objects and queues incoming packet bodies. SendPacket serializes an object, and EncryptPacket
 * puts two 4-byte key words in front of it. It then either encrypts a 2-byte sequence plus the
 * data through JvCrypt or copies the data as is, and hands the frame to Send. ReceivePacket only
 * appends bodies to m_lstPackets under a lock, for another reader to take. Init must run before
 * any send because it sets the keys and creates the JvCrypt, and the instance getter calls it
 * whenever it acquires an object.
 */
using System;
using common.log;
using System.Collections;

public class ClientSocket : NetConnect
{
	//----------------------------------------------------------------------------
	//
	public JvCrypt m_pJvcrypt = null;	// JvCrypt 암호화를 위한 키

	// Key 생성을 위한 keys
	uint m_nKeyMain;
	uint m_nKeyPart;
	//
	//----------------------------------------------------------------------------

	//----------------------------------------------------------------------------
	//
	public ArrayList m_lstPackets = new ArrayList();	// 패킷들..
	/// <summary>
	/// OnConnect sets this to the opposite of its result, and Init resets it.
	/// </summary>
	bool m_bConnectFailed = false;
	/// <summary>
	/// Chooses the framing branch in EncryptPacket; Init sets it back to true.
	/// </summary>
	public bool m_bEncrypt = true;
	//
	//----------------------------------------------------------------------------
	
	
	//----------------------------------------------------------------------------
	//
	private byte[] m_arrEncryptbuf = new byte[4096];
	/// <summary>
	/// These buffers are reused for every encrypted send, so the data plus 14 bytes of framing must
	/// fit in 4096 bytes, or BlockCopy throws ArgumentException.
	/// </summary>
	private byte[] m_arrSendbuff = new byte[4096];
	private byte[] m_arrSrcbuff = new byte[4096];
	private byte[] m_arrNormalSendbuff = new byte[NetDefine.MAX_PACKET];
	//
	//----------------------------------------------------------------------------

	
	//----------------------------------------------------------------------------
	//
	// 싱글톤.
	static ClientSocket s_Instance = null;

	public static ClientSocket instance
	{
		get
		{
			// Three lookups run in order: any loaded ClientSocket, then an object named
			// "ClientSocket", then a new object with the component added. Unity's overloaded bool
			// test also treats a destroyed instance as missing, so such an instance is replaced
			// and initialised again.
			if (!s_Instance)
			{
				s_Instance = UnityEngine.Object.FindObjectOfType(typeof(ClientSocket)) as ClientSocket;

				if (s_Instance)
				{
					s_Instance.Init();
				}
			}
			
			if (!s_Instance)
			{
				UnityEngine.GameObject obj = UnityEngine.GameObject.Find("ClientSocket");
				if(obj)
				{
					s_Instance = obj.GetComponent<ClientSocket>();
					if (s_Instance)
					{
						s_Instance.Init();
					}
				}
			}

			if (!s_Instance)
			{
				UnityEngine.GameObject obj = new UnityEngine.GameObject("ClientSocket");

				s_Instance = obj.AddComponent(typeof(ClientSocket)) as ClientSocket;

				if (s_Instance)
				{
					s_Instance.Init();
				}
			}

			return s_Instance;
		}
	}
	//
	//----------------------------------------------------------------------------

	
	
	void OnApplicationQuit()
	{
		// The logout goes out before Shutdown closes the connection.
		if(s_Instance != null)
			TPLogout.Send();

		Shutdown();
		s_Instance = null;
	}
	
	//----------------------------------------------------------------------------
	//
	void Awake()
	{
		// Keeps the component alive across scene loads.
		UnityEngine.Object.DontDestroyOnLoad(this);
	}
	//
	//----------------------------------------------------------------------------


	//----------------------------------------------------------------------------
	//
	public override void Init()
	{
		log.Debug( "BaseSocket()::Init()");
		m_nKeyMain	= 0xFFFF0000;
		m_nKeyPart  = 0xFFF40000;
		
		// A new JvCrypt does not reset the packet sequence, because that counter is static in
		// JvCrypt.
		m_pJvcrypt  = new JvCrypt();
		m_bEncrypt	= true;
		m_bConnectFailed = false;
	}
	//
	//----------------------------------------------------------------------------
	
	
	//----------------------------------------------------------------------------
	//
	// Channel 서버에 연결.
	public void ConnectChannelServer(UnityEngine.GameObject objParent, string strIP, int nPort)
	{
		this.m_objParent = objParent;

		// Reparents this socket's object under objParent, which must not be null.
		this.gameObject.transform.parent = objParent.transform;
		ConnectServer(strIP, nPort);
	}
	
	
	// 게임 서버에 연결.
	public void ConnectGameServer(UnityEngine.GameObject objParent, string strIP, int nPort)
	{
		this.m_objParent = objParent;
			
		this.gameObject.transform.parent = objParent.transform;
		log.Debug( ":: ConnectGameServer {0}", IsConnect() );
		log.Debug( ":: ConnectGameServer {0}:{1}", strIP, nPort );
		log.Debug( ":: ConnectGameServer {0} {1}", CheckServerIP(strIP), CheckServerPort(nPort) );
		this.ConnectServer(strIP, nPort);

	}
	
	
	// 패킷 보내기.
	public void SendPacket( object SendObj, byte byCode)
	{
		log.Debug( "SendPacket ===========> Code : {0}", string.Format("0x{0:X}", byCode) );
		byte[] buf	= PacketConverter.GetByteFromObject( SendObj);
		
		EncryptPacket( buf);
	}
	//
	//----------------------------------------------------------------------------
	
	
	//----------------------------------------------------------------------------
	//
	private void EncryptPacket( byte[] buf)
	{
		log.Debug( "EncryptPacket( byte[] buf )==> m_bEncrypt = {0}",m_bEncrypt );
		if( m_bEncrypt == true)
		{
			// Example with a 100-byte object: nTotalLength = 100 + 4 + 2 = 106. The first key
			// encodes 110 and the second 106. Encrypt gets 102 bytes (sequence plus data), 106
			// encrypted bytes are copied after the 8 key bytes, and 114 bytes are sent.
			int nLen = buf.Length;
			
			int nKeySize = sizeof(int);
			int nTwoByte = sizeof(ushort);
			int nTotalLength = nLen + nKeySize + nTwoByte;
			int nWritePos =  0;
			
			uint[] MakeKey   = new uint[1];
			m_arrEncryptbuf.Initialize();
			m_arrSendbuff.Initialize();
			m_arrSrcbuff.Initialize();

			MakeKey[0] = NetDefine.KEY_MAKEKEY(m_nKeyMain, (uint)(nKeySize + nTotalLength));
			System.Buffer.BlockCopy(MakeKey, 0, m_arrSendbuff, nWritePos, nKeySize);
			nWritePos += nKeySize;
			
			MakeKey[0] =  NetDefine.KEY_MAKEKEY(m_nKeyPart, (uint)nTotalLength);
			System.Buffer.BlockCopy(MakeKey, 0, m_arrSendbuff, nWritePos, nKeySize);
			nWritePos += nKeySize;
						
			// packet 데이터(seq + data)
			ushort[] nSeq = new ushort[1];
			
			nSeq[0] = m_pJvcrypt.GetSequence();
			System.Buffer.BlockCopy(nSeq, 0, m_arrSrcbuff, 0, nTwoByte);
			System.Buffer.BlockCopy(buf, 0, m_arrSrcbuff, nTwoByte, nLen);
			// Each frame carries the sequence value read before the increment, and the next frame
			// gets the one after it.
			m_pJvcrypt.Encrypt(nLen+nTwoByte, m_arrSrcbuff, ref m_arrEncryptbuf);
			m_pJvcrypt.IncSequence();
			
			System.Buffer.BlockCopy(m_arrEncryptbuf, 0, m_arrSendbuff, nWritePos, nTotalLength);
			nWritePos += nTotalLength;
			
			// 보낸다.
			Send(m_arrSendbuff, nWritePos);
		}
		else
		{
			// 암호화 하지 않을 경우..
			int nHeaderSize = sizeof(uint);
			int nWritePos =  0;
			
			uint[] MakeKey   = new uint[1];
			// Plain frame: the first key covers 4 + the data length, the second covers the data
			// length, and the data starts at offset 8. A 100-byte object gives keys of 104 and 100
			// and a 108-byte send.
			m_arrNormalSendbuff.Initialize();
			MakeKey[0] = NetDefine.KEY_MAKEKEY(m_nKeyMain, (uint)(nHeaderSize + buf.Length));
			System.Buffer.BlockCopy(MakeKey, 0, m_arrNormalSendbuff, 0, nHeaderSize);
			nWritePos += nHeaderSize;
			
			MakeKey[0] =  NetDefine.KEY_MAKEKEY(m_nKeyPart, (uint)buf.Length);
			System.Buffer.BlockCopy(MakeKey, 0, m_arrNormalSendbuff, NetDefine.KEY_SIZE, nHeaderSize);
			nWritePos += nHeaderSize;
			
			System.Buffer.BlockCopy(buf, 0, m_arrNormalSendbuff, 8, buf.Length);
			nWritePos += buf.Length;
			
			// 보낸다.
			Send(m_arrNormalSendbuff, nWritePos);
		}
	}
	//
	//----------------------------------------------------------------------------
	

	//----------------------------------------------------------------------------
	//
	// 패킷을 받았을 때 ..
	public override void ReceivePacket(byte[] bodyPacket)
	{
		try
		{
			// Enter and Exit on the list object let a reader that locks m_lstPackets take packets
			// without racing this add; on an exception the packet is not queued and the error is
			// only logged at debug level.
			System.Threading.Monitor.Enter(m_lstPackets);
			m_lstPackets.Add ( bodyPacket);
			System.Threading.Monitor.Exit(m_lstPackets);
		}
		catch( Exception e)
		{
			log.Debug( e.ToString());
		}
	}
	
	
	/* override method */
	public override bool CheckKeyMain(uint unMainKey)
	{
		// The received word goes through KEY_GETKEY twice before it is compared with the key set
		// in Init, and any mismatch returns false.
		uint nKeyMain = NetDefine.KEY_GETKEY(unMainKey);
		uint nDecKeyMain = NetDefine.KEY_GETKEY(nKeyMain);
		if( this.m_nKeyMain != nDecKeyMain)
			return false;

		return true;
	}
	
	
	/* override method */
	public override bool CheckKeyPart(uint unPartKey)
	{
		// Runs the same double KEY_GETKEY check as CheckKeyMain, this time against m_nKeyPart.
		uint nKeyPart = NetDefine.KEY_GETKEY(unPartKey);
		uint nDecKeyPart = NetDefine.KEY_GETKEY(nKeyPart);
		if( this.m_nKeyPart != nDecKeyPart)
			return false;
				
		return true;
	}

	public override void OnConnect( bool bConnect )
	{
		m_bConnectFailed = !bConnect;
	}
	
	public override void OnDisconnect()
	{
		// Records an error code of -1 and a message in UserAccount, then loads the Reconnect
		// scene.
		UserAccount.errCode = -1;
		UserAccount.errMsg = "TCP disconnected";

		Scene_Method.LoadScene(Scene.Reconnect);
	}
	//
	//----------------------------------------------------------------------------
}
