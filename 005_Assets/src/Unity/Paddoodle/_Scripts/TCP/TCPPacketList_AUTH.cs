/*
 * Layout of the channel-connect accept packet: a code byte followed by two 64-bit keys.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public class PTCHANNELCONNACCEPT
{
    public byte    byCode;
    public long    nPublicKey;
    public long    nPrivateKey;
}
