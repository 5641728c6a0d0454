/*
 * Sends a room-creation request titled with the player's nickname. PTROOMCR holds a code byte, a
 * 32-byte title and a 5-byte password. Send sets the code, uses StringToByte to copy the nickname
 * and a fixed password into those arrays, then sends the packet.
 */
using UnityEngine;
using System.Runtime.InteropServices;

//=========================================================================//
[StructLayout(LayoutKind.Sequential)]
public class PTROOMCR
{
    public byte byCode;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szTitle = new byte[32];

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public byte[] szPass = new byte[5];
}

//=========================================================================//
public class TPRoomCreate : TPBase
{
	public TPRoomCreate()
	{
		
	}
	
	public static void Send()
	{
        PTROOMCR    sPacket = new PTROOMCR();
        sPacket.byCode = TCPBase.PTC_ROOM_CR_ASK;
        PacketConverter.StringToByte(UserAccount.nickName, ref sPacket.szTitle);
        PacketConverter.StringToByte("1111", ref sPacket.szPass);
        ClientSocket.instance.SendPacket( sPacket, sPacket.byCode );
	}
	public static void Recv()
	{
	}

}
