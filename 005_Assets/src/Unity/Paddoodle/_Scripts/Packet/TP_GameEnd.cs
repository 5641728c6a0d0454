/*
 * Sends the game-end request and tracks whether the server's reply has arrived. Send transmits a
 * PTGAMEEND, then clears the panel's endDataSync flag and bRecv and records sendTicks. Recv parses
 * the reply and sets both flags back to true.
 */
using UnityEngine;
using System.Runtime.InteropServices;

//=========================================================================//
[StructLayout(LayoutKind.Sequential)]
public class PTGAMEEND
{
    public PTGAMEEND()
    {
        byCode = TCPBase.PTC_GAME_END_ASK;
    }

    public byte byCode;
}

//=========================================================================//
public class TPGameEnd : TPBase
{
    public static bool bRecv = false;
    public TPGameEnd()
    {

    }

    /// <summary>
    /// Time of the latest Send in DateTime ticks (100 ns units), or zero until the first send.
    /// </summary>
    public static long sendTicks = 0;

	public static void Send()
	{
        PTGAMEEND   sPacket = new PTGAMEEND();
        TCPPacketController packetController = TCPPacketController.Instance;

        ClientSocket.instance.SendPacket(sPacket, sPacket.byCode);

        var roomInfo = packetController.GetMyListInfo();
       
        UiGamePanelController.Instance.endDataSync = false;

        sendTicks = System.DateTime.Now.Ticks;
        TPGameEnd.bRecv = false;   
	}
	public static void Recv(byte[] buff)
	{
        PTGAMEEND sPacket = new PTGAMEEND();
        PacketConverter.GetClassFromByte(sPacket, buff, 0);
        

        UiGamePanelController.Instance.endDataSync = true;
	    TPGameEnd.bRecv = true;
	}
}
