/*
 * Converts between objects and flat byte arrays by walking their public fields with reflection.
 * GetByteFromObject appends each field's bytes in the order GetFields returns them, recursing into
 * class-typed fields and class-element arrays. GetClassFromByte reads that same layout back into
 * an existing instance, moving a running index forward and returning where it stopped. Primitive
 * widths come from GetSizeOfByte and GetSizeOfObject, which must agree type by type for a round
 * trip to line up. The string helpers write encoded text into caller-owned buffers and read text
 * back up to the first null character.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Reflection;
using UnityEngine;

public static class PacketConverter 
{
	/// <summary>
	/// Serializes obj field by field and concatenates the pieces, so a class with an int and then a
	/// short gives 4 + 2 = 6 bytes. An object with no public fields returns null rather than an
	/// empty array.
	/// </summary>
	public static byte[] GetByteFromObject(object obj)
	{
		byte[] byteValue = null;
		
		// Writing and reading both depend on this field order, so sender and receiver must use the
		// same class definitions.
		FieldInfo[] fields = obj.GetType().GetFields(); // get Fields information
		
		foreach (FieldInfo field in fields)
		{
			byte[] temp = null;
			// Every element of an array is written back to back with no length prefix, so the
			// reader must already hold an array of the same length.
			if (field.FieldType.IsArray)
			{
				// Arrays of class instances are serialized element by element through the same
				// recursion as a nested object.
				if (field.FieldType.GetElementType().IsClass)
				{
					Array arrInfo = (Array)field.GetValue(obj);
					
					for (int xx = 0; xx < arrInfo.Length; xx++)
					{
						byte[] temp1 = GetByteFromObject(arrInfo.GetValue(xx));
						
						if (temp == null)
							temp = temp1;
						else
							temp = GetMergePacket(temp, temp1);
					}
				}
				else
				{
					Array arrInfo = (Array)field.GetValue(obj);
					
					for (int xx = 0; xx < arrInfo.Length; xx++)
					{
						byte[] temp1 = GetSizeOfByte(arrInfo.GetValue(xx));
						
						if (temp == null)
							temp = temp1;
						else
							temp = GetMergePacket(temp, temp1);
					}
				}
			}
			else if (field.FieldType.IsClass)
			{
				// A nested object is inlined at this point, with no marker or size in front of its
				// bytes.
				temp = GetByteFromObject(field.GetValue(obj));
			}
			else
			{
				temp = GetSizeOfByte(field.GetValue(obj));
			}
			
			if (byteValue == null)
				byteValue = temp;
			else
				byteValue = GetMergePacket(byteValue, temp);	
		}		
		return byteValue;
	}
	
	/// <summary>
	/// Returns a new array holding header bytes followed by body bytes; neither input is changed,
	/// so each merge copies everything gathered so far.
	/// </summary>
	public static byte[] GetMergePacket(byte[] byteHeader, byte[] byteBody)
	{
		byte[] packet = new byte[byteHeader.Length + byteBody.Length];
		Buffer.BlockCopy(byteHeader, 0, packet, 0, byteHeader.Length );
		Buffer.BlockCopy(byteBody, 0, packet, byteHeader.Length, byteBody.Length );
		return packet;
	}
	
	/// <summary>
	/// Gets the class from byte.
	/// </summary>
	/// <returns>The class from byte.</returns>
	/// <param name="obj">Object.</param>
	/// <param name="arrByteValue">Arr byte value.</param>
	/// <param name="startIndex">Start index.</param>
	public static int GetClassFromByte(object obj, byte[] arrByteValue, int startIndex)
	{
		// Fills obj's fields from arrByteValue starting at startIndex and returns the index just
		// after the last byte read. For example, reading an int and a short from index 10 returns
		// 16. Arrays and nested objects must already be allocated on obj, because their lengths
		// and instances are taken from it and not from the data.
		int nIndex = startIndex;
		
		FieldInfo[] fields = obj.GetType().GetFields(); // get Fields information
		
		foreach (FieldInfo field in fields)
		{ 			
			if (field.FieldType.IsArray)
			{
				if (field.FieldType.GetElementType().IsClass)
				{
					Array arrInfo = (Array)field.GetValue(obj);
					
					for (int xx = 0; xx < arrInfo.Length; xx++)
					{
						nIndex = GetClassFromByte(arrInfo.GetValue(xx), arrByteValue, nIndex );
					}
					
					// Class elements are filled in place, so writing the same array back only
					// keeps the field pointing at it.
					field.SetValue(obj, arrInfo);
				}
				else
				{
					Array arrInfo = (Array)field.GetValue(obj);
					
					for (int xx = 0; xx < arrInfo.Length; xx++)
					{
						// Each primitive element is boxed, replaced by the decoded value and
						// stored back at the same position.
						arrInfo.SetValue(GetSizeOfObject( arrInfo.GetValue(xx), arrByteValue, ref nIndex), xx);
					}
					
					field.SetValue(obj, arrInfo);
				}
			}
			else if (field.FieldType.IsClass)
			{
				nIndex = GetClassFromByte(field.GetValue(obj), arrByteValue, nIndex);
			}
			else
			{	// Set byte from buffer
				// The field's current value only picks the type to decode; its content is
				// overwritten.
				field.SetValue(obj, GetSizeOfObject(field.GetValue(obj), arrByteValue, ref nIndex) );
			}
		}
		
		return nIndex;
	}
	
	/// <summary>
	/// Encodes one boxed primitive with BitConverter in the machine's byte order. Types not handled
	/// below log an error and return null.
	/// </summary>
	public static byte[] GetSizeOfByte(object obj)
	{
		byte[] byteValue = null;
		
		switch (System.Type.GetTypeCode(obj.GetType()))
		{
		case TypeCode.Int32:	byteValue = BitConverter.GetBytes((int)obj);		break;
		case TypeCode.UInt32:	byteValue = BitConverter.GetBytes((UInt32)obj);		break;
		case TypeCode.Int16:	byteValue = BitConverter.GetBytes((Int16)obj);		break;
		case TypeCode.UInt16:	byteValue = BitConverter.GetBytes((UInt16)obj);		break;
		case TypeCode.SByte:
			byteValue = new byte[1];
			sbyte sbyteValue = (sbyte)obj;
			byteValue[0] = (byte)sbyteValue;
			break;
		case TypeCode.Byte:
			byteValue = new byte[1];
			byteValue[0] = (byte)obj;
			break;
		case TypeCode.Char:
			byteValue = new byte[1];
			// Only the first byte BitConverter gives for the char is kept, so one character takes
			// one byte on the wire.
			byteValue[0] = BitConverter.GetBytes((char)obj)[0];
			break;
		case TypeCode.Boolean:
			byteValue = BitConverter.GetBytes((bool)obj);
			break;
		case TypeCode.Int64:	byteValue = BitConverter.GetBytes((long)obj);	break;
		case TypeCode.UInt64:	byteValue = BitConverter.GetBytes((ulong)obj);	break;
		default:
			Debug.LogError("******** Undefine Type **************");
			break;
		}
		
		return byteValue;
	}
	
	/// <summary>
	/// Decodes one value of the same type as obj at nIndex and moves nIndex past it by the width
	/// GetSizeOfByte uses for that type. obj must be non-null, because its runtime type picks the
	/// case.
	/// </summary>
	public static object GetSizeOfObject(object obj, byte[] arrByteValue, ref int nIndex)
	{
		object byteValue = null;
		
		switch (System.Type.GetTypeCode(obj.GetType()))
		{
		case TypeCode.Int32:
			byteValue = BitConverter.ToInt32(arrByteValue, nIndex);
			nIndex = nIndex + 4;
			break;
		case TypeCode.UInt32:
			byteValue = BitConverter.ToUInt32(arrByteValue, nIndex);
			nIndex = nIndex + 4;
			break;
		case TypeCode.Int16:
			byteValue = BitConverter.ToInt16(arrByteValue, nIndex);
			nIndex = nIndex + 2;
			break;
		case TypeCode.UInt16:
			byteValue = BitConverter.ToUInt16(arrByteValue, nIndex);
			nIndex = nIndex + 2;
			break;
		case TypeCode.SByte:
			byteValue = (sbyte)arrByteValue[nIndex];
			nIndex = nIndex + 1;
			break;
		case TypeCode.Byte:
			byteValue = arrByteValue[nIndex];
			nIndex = nIndex + 1;
			break;
		case TypeCode.Char:
			byteValue = Convert.ToChar(arrByteValue[nIndex]);
			nIndex = nIndex + 1;
			break;
		case TypeCode.Boolean:
			byteValue = BitConverter.ToBoolean(arrByteValue, nIndex);
			nIndex = nIndex + 1;
			break;
		case TypeCode.Int64:
			byteValue = BitConverter.ToInt64(arrByteValue, nIndex);
			nIndex = nIndex + 8;
			break;
		case TypeCode.UInt64:
			byteValue = BitConverter.ToUInt64(arrByteValue, nIndex);
			nIndex = nIndex + 8;
			break;
		default:
			Debug.LogError("******** Undefine Type **************");
			break;
		}
		
		return byteValue;
	}
	
	public static void StringToByte(string str, ref byte[] arrByte)
	{
		// Copies the UTF-8 bytes to the start of arrByte without clearing the rest; the buffer
		// must be large enough to hold them.
		Encoding.UTF8.GetBytes(str).CopyTo(arrByte, 0);
	}
	
	public static int StringToByte_Euckr(string str, ref byte[] arrByte)
	{
		// The web player path uses the default encoding; other platforms pick a code page below.
		if(Application.isWebPlayer){
			Encoding.Default.GetBytes(str).CopyTo(arrByte, 0);
		}else{
			// Code page 51949 is EUC-KR, as the matching read method notes; iPhone and Windows
			// builds switch to 65001, UTF-8.
			int codePage = 51949;
			
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
			{
				codePage = 65001;
			}
			Encoding ansi = Encoding.GetEncoding(codePage);
			ansi.GetBytes(str).CopyTo(arrByte, 0);
		}
		return 1;
	}
	
	public static string ByteToString(byte[] arrByte)
	{
		// Keeps only the text before the first null, so the zero padding of a fixed-size buffer is
		// dropped.
		return Encoding.UTF8.GetString(arrByte).Split('\0')[0];
	}
	
	public static string ByteToString_Euckr(byte[] arrByte)
	{
		if(Application.isWebPlayer){
			return Encoding.Default.GetString(arrByte).Split('\0')[0];
		}else{
			int codePage = 51949;//"EUC-KR";
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
			{
				codePage = 65001;
			}
			Encoding ansi = Encoding.GetEncoding(codePage);
			// The bytes are converted to UTF-8 first, then decoded and cut at the first null the
			// same way as ByteToString.
			byte[] converted = Encoding.Convert(ansi, Encoding.UTF8, arrByte);
			
			return Encoding.UTF8.GetString(converted).Split('\0')[0];
		}
	}
}
