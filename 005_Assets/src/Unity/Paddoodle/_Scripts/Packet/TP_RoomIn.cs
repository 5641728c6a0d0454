/*
 * Sends a room-join request in one of two layouts, chosen by the room number. A room number of -1
 * asks for a quick join with PTQUICKROOMIN, whose title and password match the room-create packet.
 * Any other number sends PTROOMIN for that room at slot 0. Recv parses a PTROOMIN from the buffer
 * and keeps nothing from it.
 */
using UnityEngine;
using System.Runtime.InteropServices;

//=========================================================================//
[StructLayout(LayoutKind.Sequential)]
public class PTROOMIN
{
    public byte    byCode;
    public int     nRoomNo;
    public byte    nUserSlot;

    /// <summary>
    /// This password slot is 33 bytes, not the 5 bytes used by the quick-join and room-create
    /// packets.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
    public byte[]  szPass = new byte[33];
}

[StructLayout(LayoutKind.Sequential)]
public class PTQUICKROOMIN
{
    public byte byCode;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szTitle = new byte[32];

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public byte[] szPass = new byte[5];
}

//=========================================================================//
public class TPRoomIn : TPBase
{
    public TPRoomIn()
    {
    }

    public static void Send(int _roomNo)
    {
        // -1 is the quick-join marker; Send(7), by contrast, sends PTC_ROOM_IN_ASK with nRoomNo 7.
        if (_roomNo == -1)
        {
            PTQUICKROOMIN sPacket = new PTQUICKROOMIN();
            sPacket.byCode = TCPBase.PTC_QUICK_ROOM_IN;
            PacketConverter.StringToByte(UserAccount.nickName, ref sPacket.szTitle);
            PacketConverter.StringToByte("1111", ref sPacket.szPass);
            ClientSocket.instance.SendPacket(sPacket, sPacket.byCode);
        }
        else
        {
            PTROOMIN sPacket = new PTROOMIN();
            sPacket.byCode = TCPBase.PTC_ROOM_IN_ASK;
            sPacket.nRoomNo = _roomNo;
            sPacket.nUserSlot = 0;
            PacketConverter.StringToByte("1111", ref sPacket.szPass);
            ClientSocket.instance.SendPacket(sPacket, sPacket.byCode);
        }
    }

    public static void Recv(byte[] buff)
    {
        PTROOMIN sPacket = new PTROOMIN();
        PacketConverter.GetClassFromByte(sPacket, buff, 0);
    }
}
