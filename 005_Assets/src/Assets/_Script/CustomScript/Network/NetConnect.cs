using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base component for a TCP client that frames the incoming stream into packets. ConnectServer
/// resets the buffers and starts an asynchronous connect. ConnectCallback reports the outcome
/// through OnConnect and starts receiving. ReadCallback collects bytes in a circular buffer, splits
/// them into frames of 4-byte keys and bodies, and passes each body to ReceivePacket. Subclasses
/// supply key checks, packet handling and the connect and disconnect reactions. These callbacks run
/// on socket worker threads rather than Unity's main thread.
/// </summary>
public abstract class NetConnect : MonoBehaviour
{
	public static common.log.Logger log = common.log.LogManager.GetLogger (typeof(NetConnect));

	public Socket m_ClientSocket;
	/// <summary>
	/// Landing area for each BeginReceive; its contents are copied into m_recvMsgBuffer before
	/// framing.
	/// </summary>
	public byte[] m_recvBufferTemp;
	/// <summary>
	/// Scratch space for one part body, so a single part may be at most MAX_PACKET_RECV (8192)
	/// bytes.
	/// </summary>
	public byte[] m_parseBufferTemp;
	/// <summary>
	/// Holds received bytes that are not yet parsed, so a frame split across reads can be finished
	/// on a later read.
	/// </summary>
	public CircularBuffer m_recvMsgBuffer;

	private byte[] m_arrSend;
	private byte[] m_readBuffer;
	protected List<byte[]> m_lstresArray;
	protected GameObject m_objParent;

	protected NetConnect ()
	{
	}

	public byte[] sender {
		get { return m_arrSend; }
		set { m_arrSend = value; }
	}

	public byte[] Readbuffer {
		get  { return m_readBuffer; }
		set  { m_readBuffer = value; }
	}
	
	public List<byte[]> ResArray {
		get  { return m_lstresArray; }
		set  { m_lstresArray = value; }
	}

	private void  Awake ()
	{
	}


	/// <summary>
	/// Allocates every buffer and resets the framing state, so it must run before any receive;
	/// ConnectServer calls it first. The circular buffer gets 8192 and 16384 as its two sizes.
	/// </summary>
	protected void  Clear ()
	{
		log.Debug("LogIn NewWorkcheck");
		m_recvBufferTemp      = new byte[NetDefine.MAX_PACKET_RECV];
		m_parseBufferTemp     = new byte[NetDefine.MAX_PACKET_RECV];
		m_recvMsgBuffer  = new CircularBuffer(NetDefine.MAX_PACKET_RECV, NetDefine.MAX_PACKET_RECV << 1);

		m_arrSend        = new byte[NetDefine.MAX_PACKET_RECV];
		m_readBuffer     = new byte[256];
		m_lstresArray    = new List<byte[]>();

		m_arrHeadPacketMain = new byte[NetDefine.KEY_SIZE];
		m_arrHeadPacketPart = new byte[NetDefine.KEY_SIZE];
		m_unMainKeyLength   = 0;
	}

	public void ConnectServer(string strIP, int nPort)
	{
		Clear();

		try {
			// IPAddress.Parse throws on a malformed address; the catch below only logs it, and no
			// connect is started.
			m_IPEndPoint.Address = IPAddress.Parse(strIP);
			m_IPEndPoint.Port    = nPort;

			log.Debug("Connect : Server IP = {0}, Port = {1}, m_IPEndPoint.Address = {2}, m_IPEndPoint.Port = {3}", 
				strIP, nPort, m_IPEndPoint.Address, m_IPEndPoint.Port
			);

			m_ClientSocket = null;
			m_ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			
			if (m_ClientSocket != null) {
				// Passing this as the state lets the static callback find the instance that asked
				// for the connection.
				IAsyncResult result = m_ClientSocket.BeginConnect(m_IPEndPoint, new AsyncCallback(NetConnect.ConnectCallback), this);
				log.Debug("ConnectServer() ==> System.IAsyncResult : {0}", result);
			}
			else{
				log.Error ("Socket Create failed..");
			}

			log.Debug ("start connect end..");
		}
		catch(Exception e) {
			log.Debug ("ConnectServer() Exception  :  {0}", e);
		}
	}

	/// <summary>
	/// Reused by every ConnectServer call; before any connect it holds address 0 and port 0.
	/// </summary>
	private IPEndPoint m_IPEndPoint = new IPEndPoint(0, 0);

	/// <summary>
	/// Compares the stored endpoint with strIP; Parse throws here too if strIP is not a valid
	/// address.
	/// </summary>
	public bool CheckServerIP(string strIP)
	{
		if (m_IPEndPoint != null) {
			return m_IPEndPoint.Address.Equals (IPAddress.Parse (strIP));
		}
		return false;
	}

	public bool CheckServerPort(int nPort)
	{
		log.Debug ("m_IPEndPoint {0}", m_IPEndPoint);
		if (m_IPEndPoint != null) {
			return m_IPEndPoint.Port.Equals (nPort);
		}
		return false;
	}

	/// <summary>
	/// Errors from Disconnect or Shutdown are only logged, and the socket field is cleared either
	/// way, so IsConnect returns false afterwards.
	/// </summary>
	public void  Shutdown ()
	{
		log.Warn ("NetConnect ===> Shutdown()....");
		if (m_ClientSocket != null) {
			try {
				m_ClientSocket.Disconnect(false);
				m_ClientSocket.Shutdown(SocketShutdown.Both);
			}
			catch(Exception e) {
				log.Debug ("Shutdown()   Shutdown : {0}",e);
			}
		}
		m_ClientSocket = null;
		log.Warn ("NetConnect ===> Shutdown().... End");
	}



	public bool IsConnect ()
	{
		if( m_ClientSocket == null ) return false;
		return m_ClientSocket.Connected;
	}

	/// <summary>
	/// Decides success from the socket's Connected flag. On success it calls OnConnect(true) before
	/// the first receive is armed, so the subclass is told about the connection before any packet
	/// arrives.
	/// </summary>
	public static void ConnectCallback (IAsyncResult ar)
	{
		try {
			NetConnect netConnect = (NetConnect)ar.AsyncState;
			
			if (netConnect.m_ClientSocket != null)
			{
				log.Debug ("connectCallback");
				// Complete the connection.
				if(netConnect.m_ClientSocket.Connected == false){
					log.Debug ("Connect Failed...");
					netConnect.OnConnect(false);
					return;
				}


				log.Debug ("client  connected");
				netConnect.OnConnect(true);//connect true;

				log.Debug ("begin receive");
				// Starts the receive loop; ReadCallback arms the next receive each time it
				// finishes parsing.
				IAsyncResult result = netConnect.m_ClientSocket.BeginReceive (netConnect.m_recvBufferTemp, 0, netConnect.m_recvBufferTemp.Length, 0, new AsyncCallback (netConnect.ReadCallback), netConnect);
				log.Debug ("end receive ==> System.IAsyncResult : {0}", result);
			}
		}		
		catch(Exception e) {
			log.Debug ("ConnectCallback() Exception  : {0}" + e);
		}
	}


	/// <summary>
	/// Starts an asynchronous send of the first len bytes of data. If starting the send throws, the
	/// connection is shut down.
	/// </summary>
	protected void  Send (byte[] data, int len)
	{
		if (m_ClientSocket == null) {
			log.Error ("m_ClientSocket == null...");
			return;
		}		
		
		try {
			m_ClientSocket.BeginSend (data, 0, len, 0, new AsyncCallback(NetConnect.SendCallback), this);
		}
		catch(Exception e) {
			log.Debug ("Send()  Exception : {0}", e);
			Shutdown();
		}
	}

	public static void SendCallback (IAsyncResult ar)
	{
		try {// Complete sending the data to the remote device.
			NetConnect netConnect = (NetConnect)ar.AsyncState;
			
			if (netConnect.m_ClientSocket != null) {
				int bytesSent = netConnect.m_ClientSocket.EndSend(ar);
				log.Debug ("Sent bytes to client : {0}", bytesSent);
			}
			else{
				log.Error ("netConnect.m_ClientSocket == null");
				return;
			}
		}
		catch(Exception e) {
			log.Debug ("SendCallback()  Exception : {0}", e);
		}
	}

	/// <summary>
	/// Framing state: space for the 4-byte main key, the 4-byte part key, and the length taken from
	/// the last main key.
	/// </summary>
	private byte[] m_arrHeadPacketMain;
	private byte[] m_arrHeadPacketPart;
	private uint m_unMainKeyLength;

	/// <summary>
	/// Parses as many whole frames as the buffer holds. A frame is a 4-byte main key, whose low 16
	/// bits give the byte count that follows, and then one or more parts, each a 4-byte part key
	/// whose low 16 bits give its body length. For example, main key low bits 0x0014 (20) with a
	/// single part of body 16 is 4 + 4 + 16 = 28 bytes. The state object and this refer to the same
	/// instance, since ConnectCallback registers netConnect.ReadCallback with netConnect as state.
	/// </summary>
	public void  ReadCallback (IAsyncResult ar)
	{
		log.Debug ("ReadCallback start");

		NetConnect netConnect = (NetConnect)ar.AsyncState;
		
		if (netConnect.m_ClientSocket != null) {
			int bytesRead = 0;
          

			try{
                // If EndReceive throws, bytesRead stays 0, which leads to the shutdown path below.
                bytesRead = netConnect.m_ClientSocket.EndReceive(ar);
			}			
			catch( SocketException e ){
				log.Debug ("ReadCallback() SocketException : {0}   {1}", e.ErrorCode, e.Message);
            }
			catch(Exception e) {    
				log.Debug ("ReadCallback()  Exception 1 {0}", e);
			}
			
			if (bytesRead > 0) {
				// There  might be more data, so store the data received so far.
				if (m_recvMsgBuffer.PutData(m_recvBufferTemp, bytesRead) == false) {
                    log.Error("PutData Error");

                    m_ClientSocket = null;
					OnDisconnect();
                    return;
				}

				while (true) {
					uint remainBufferSize = (uint) m_recvMsgBuffer.GetValidCount ();
					
					// Strictly more than the 4 key bytes must be waiting before a frame is
					// examined.
					if (remainBufferSize > m_arrHeadPacketMain.Length) {
                        m_recvMsgBuffer.GetData(m_arrHeadPacketMain, m_arrHeadPacketMain.Length);

                        UInt32 partKey = BitConverter.ToUInt32(m_arrHeadPacketMain, 0);
						// A rejected main key throws away all buffered data rather than trying to
						// resynchronize inside the stream.
						if( CheckKeyMain(partKey) == false ){
							log.Debug ("====================Check MainKey is Fail=================");
							log.Debug ("Head Length : "+m_arrHeadPacketMain.Length);
							for(int i=0; i < m_arrHeadPacketMain.Length; i++) log.Debug (m_arrHeadPacketMain[i].ToString()); 
							m_recvMsgBuffer.SetEmpty();
							break;
						}

						m_unMainKeyLength = NetDefine.KEY_GETLENGTH(partKey);
						// The main key is skipped only once the whole frame is present; until then
						// the head stays where it was, and parsing resumes on a later read.
						if ( remainBufferSize < (m_arrHeadPacketMain.Length + m_unMainKeyLength) )
						{
							break;
						}
						//부분 key 만큼 이동.
						m_recvMsgBuffer.HeadIncrease(m_arrHeadPacketMain.Length);

						
						int partLen = 0;
						// partLen counts header plus body for each part. With a main length of 20
						// and one 16-byte body, partLen becomes 16 + 4 = 20 and the loop ends.
						while( m_unMainKeyLength > partLen )
						{						
							m_recvMsgBuffer.GetData(m_arrHeadPacketPart, m_arrHeadPacketPart.Length );
							//부분 key 만큼 이동.
							m_recvMsgBuffer.HeadIncrease(m_arrHeadPacketPart.Length);

							UInt32 partMainKey = BitConverter.ToUInt32(m_arrHeadPacketPart, 0);
							// A rejected part key empties the buffer and leaves only the inner
							// loop; the outer loop then checks the remaining count again.
							if( CheckKeyPart(partMainKey) == false ){
								log.Debug ("====================Check partKey is Fail=================");

								log.Debug (String.Format("partKey[{0:x}]", partMainKey));
								m_recvMsgBuffer.SetEmpty();
								break;
							}

							partKey = NetDefine.KEY_GETLENGTH(partMainKey);
							// Stops a part longer than the 8192-byte scratch buffer from being
							// copied into it.
							if( partKey > (uint)m_parseBufferTemp.Length ){
								log.Debug (String.Format("partKey length[{0}] exceeds parse buffer[{1}]", partKey, m_parseBufferTemp.Length));
								m_recvMsgBuffer.SetEmpty();
								break;
							}

							// body data 가져오기 ======================
							m_recvMsgBuffer.GetData( m_parseBufferTemp, (int)partKey );
							//부분 key 만큼 이동.
							m_recvMsgBuffer.HeadIncrease((int)partKey);

							//body 만큼 이동.
							partLen += (int)partKey + m_arrHeadPacketPart.Length;


							try
							{
								// Each body is copied into its own array of exact length, because
								// the scratch buffer is reused for the next part.
								byte[] body = new byte[partKey];
								System.Buffer.BlockCopy(m_parseBufferTemp, 0, body, 0, (int)partKey);

								// An exception thrown by the subclass handler is logged, and
								// parsing goes on with the next part.
								ReceivePacket(body);

							}catch(Exception e) {
								log.Debug ("ReadCallback()  Exception 2 {0}", e);
							}
						}
					} 	
					else	{
						break;
					}
				}

				// The next receive is armed only while the socket still exists, since the PutData
				// failure path and Shutdown clear it.
				if (netConnect.m_ClientSocket != null)
				netConnect.m_ClientSocket.BeginReceive (m_recvBufferTemp, 0, m_recvBufferTemp.Length, 0, new AsyncCallback (netConnect.ReadCallback), netConnect);
			}

			// Zero bytes means the peer closed the connection or EndReceive failed; either way the
			// socket is shut down and the subclass is notified.
			if(bytesRead <= 0){
				log.Warn ("net read : {0}", bytesRead);
				Shutdown();
				OnDisconnect();
            }
        } else {
			log.Debug ("netConnect.m_ClientSocket == null");
		}
	}

	/// <summary>
	/// Subclass hooks: validate the main and part keys, handle each part body, react to disconnect
	/// and connect results, and initialize itself. Nothing in this class calls Init.
	/// </summary>
	public abstract bool CheckKeyMain( uint mainKey );
	public abstract bool CheckKeyPart( uint partKey );
	public abstract void ReceivePacket(byte[] bodyPacket);
	public abstract void OnDisconnect();

    public abstract void OnConnect(bool bConnect);

    public abstract void Init();

}
