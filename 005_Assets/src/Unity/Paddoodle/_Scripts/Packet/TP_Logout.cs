/*
 * Sends the logout request and marks the controller as logged out.
 */
using UnityEngine;
using System.Runtime.InteropServices;

//=========================================================================//
[StructLayout(LayoutKind.Sequential)]
public class PTLOGOUT
{
    public PTLOGOUT()
    {
        byCode = TCPBase.PTC_LOGOUT_ASK;
    }

    public byte byCode;
}

//=========================================================================//
public class TPLogout : TPBase
{
    public TPLogout()
    {

    }

    public static void Send()
    {
        Debug.LogWarning("!!! LogoutTCP");
        PTLOGOUT   sPacket = new PTLOGOUT();
		
		ClientSocket.instance.SendPacket( sPacket, sPacket.byCode );
        // The flag is cleared right after the send call, without waiting for a reply, and the
        // empty Recv never touches it.
        TCPPacketController.Instance.IsLogin = false;
	}
	public static void Recv()
	{
	}
}
