/*
 * Sends the game-start request: the packet's constructor presets the code byte, and Send adds the
 * selected character before handing it to the socket, while Recv does nothing.
 */
using UnityEngine;
using System.Runtime.InteropServices;

//=========================================================================//
[StructLayout(LayoutKind.Sequential)]
public class PTGAMESTART
{
    public PTGAMESTART()
    {
        byCode = TCPBase.PTC_GAME_START_ASK;
    }

    public byte byCode;
	public int nCharacter;
}

//=========================================================================//
public class TPGameStart : TPBase
{
    public TPGameStart()
    {

    }

	public static void Send()
	{
        PTGAMESTART   sPacket = new PTGAMESTART();
		// The character ID is cast to int to fill the four-byte field after the code byte.
		sPacket.nCharacter = (int)UserAccount.SelectedGameCharID;
        ClientSocket.instance.SendPacket( sPacket, sPacket.byCode );
	}
	public static void Recv()
	{
	}
}
