/*
 * Provides Base64 helpers, a byte-wise XOR transform with a key, and two empty marker attributes.
 * Encrypt and Decrypt compute the same result, so applying either twice with the same key restores
 * the input.
 */
using System;
using System.Collections.Generic;

public class XOREncryptAttribute : Attribute { }
public class XORDecryptAttribute : Attribute { }

public class XOR
{
    public static string base64Encode(byte[] data)
    { 
        try
        {
            return Convert.ToBase64String(data);
        }
        catch (Exception ex)
        {
            // Wraps any failure in a plain Exception with the original message appended.
            throw new Exception("Error in base64Encode" + ex.Message);
        }
    }
    /**
    To DECODE BASE64
    */
    public static byte[] base64Decode(string data)
    {
        try
        {
            // Turns spaces back into '+' before decoding, since '+' in Base64 text can arrive as a
            // space.
            data = data.Replace(' ', '+');
            return Convert.FromBase64String(data);
        }
        catch (Exception ex)
        {
            throw new Exception("Error in base64Decode" + ex.Message);
        }
    }

    /**
    To Encrypt the string using XOR and the specified key
    http://www.codeproject.com/KB/security/XOR_Encrypt.aspx
    */
    public static byte[] Encrypt(byte[] textToEncrypt, byte[] key)
    {
        // Each byte is XORed with every key byte in turn, which equals XORing with all key bytes
        // combined: key {0x0F, 0xF0} acts as 0xFF, so 0x12 becomes 0xED. An empty key leaves bytes
        // unchanged.
        List<byte> ret = new List<byte>(textToEncrypt.Length);
        for (int i = 0; i < textToEncrypt.Length; i++)
        {
            for (int j = 0; j < key.Length; j++)
            {
                // The input array is changed in place, and the returned array is a separate copy
                // of the result.
                textToEncrypt[i] = (byte)(textToEncrypt[i] ^ key[j]);
            }
            ret.Add(textToEncrypt[i]);
        }
        return ret.ToArray();
    }

    /**
    To Decrypt the string using XOR and the specified key
    */
    public static byte[] Decrypt(byte[] textToEncrypt, byte[] key)
    {
        List<byte> ret = new List<byte>(textToEncrypt.Length);
        for (int i = 0; i < textToEncrypt.Length; i++)
        {
            for (int j = 0; j < key.Length; j++)
            {
                // XOR is commutative, so this matches Encrypt byte for byte and also alters the
                // input in place.
                textToEncrypt[i] = (byte)(key[j] ^ textToEncrypt[i]);
            }
            ret.Add(textToEncrypt[i]);
        }
        return ret.ToArray();
    }
}
