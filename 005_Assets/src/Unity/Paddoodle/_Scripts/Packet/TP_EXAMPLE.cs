/*
 * Template packet: a layout class holding only a code byte, paired with empty send and receive
 * hooks.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public class PTEXAMPLE
{
	public byte byCode;
}

public class TP_Example : TPBase
{
    public TP_Example()
    {

    }

	public static void Send()
	{
	}
	public static void Recv(byte[] buff)
	{
	}
}
