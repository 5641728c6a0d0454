/*
 * Sends a lobby-entry request and logs the lobby type from the reply. PTLOBBYIN's constructor sets
 * nothing, so Send writes the code byte itself and sends type 0. Recv parses the buffer from
 * offset 0 and only logs nType.
 */
using UnityEngine;
using System.Runtime.InteropServices;

//=========================================================================//
[StructLayout(LayoutKind.Sequential)]
public class PTLOBBYIN
{
    public PTLOBBYIN()
    {
    }

    public byte byCode;
    public byte nType;
}

//=========================================================================//
public class TPLobbyIn : TPBase
{
    public TPLobbyIn()
    {

    }

    public static void Send()
    {
        PTLOBBYIN sPacket = new PTLOBBYIN();

        sPacket.byCode = TCPBase.PTC_LOBBY_IN_ASK;
        sPacket.nType = 0;
        ClientSocket.instance.SendPacket(sPacket, sPacket.byCode);
    }
    public static void Recv(byte[] buff)
    {
        PTLOBBYIN sPacket = new PTLOBBYIN();
        PacketConverter.GetClassFromByte(sPacket, buff, 0);

        Debug.Log("Lobby Type : " + sPacket.nType);
    }
}
