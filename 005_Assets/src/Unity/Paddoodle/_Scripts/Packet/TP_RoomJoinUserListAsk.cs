/*
 * Asks the server for the current room's user list, reading the room number from the controller's
 * m_RoomInfo at send time, so that field must already hold the room.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public class PTROOMJOINUSERINFOASK
{
    public byte byCode;
    public int  nRoomNo;
}

public class TPRoomJoinUserListAsk : TPBase
{
    public TPRoomJoinUserListAsk()
    {
    }

    public static void Send()
    {
        PTROOMJOINUSERINFOASK sPacket = new PTROOMJOINUSERINFOASK();
        sPacket.byCode = TCPBase.PTC_ROOM_JOIN_USER_INFO_LIST_ASK;
        sPacket.nRoomNo = TCPPacketController.Instance.m_RoomInfo.nRoomNo;
        ClientSocket.instance.SendPacket(sPacket, sPacket.byCode);
    }
}
