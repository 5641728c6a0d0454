/*
 * Static helpers shared by the game: vector angle and circle math, GameObject activation, point
 * bounds, comma grouping of number strings, cutting byte buffers into strings, and turning a
 * seconds count into a time and into a gap from the local clock. The members are mostly
 * independent of each other. The degree angle builds on the radian angle, and both time-gap
 * methods start from Get_Data_Time.
 */
using System;
using common.log;

public class Defines
{
	public static Logger log = LogManager.GetLogger(typeof(Defines));
	//
	public static readonly float g_fBulletLifeTime = 6.0f;
	public static readonly float g_fSyncSpeed = 500.0f;
	
	public static readonly float fRadToDeg = (float)(180.0f/Math.PI);
	public static readonly float fDegToRad = (float)(Math.PI/180.0f);
	
	public static float Acos(double dDot)
	{
		return (float)Math.Acos(dDot);
	}

	public static bool ArrayEquals(byte[] param1, byte[] param2)
	{
		if(param1.Length != param2.Length)
			return false;
		
		for(int nIndex = 0; nIndex < param1.Length; nIndex++)
		{
			if(param1[nIndex] != param2[nIndex])
				return false;
		}
		
		return true;
	}
	
	// v1, v2 사이의 각도를 radian 값으로 구한다.
	public static float GetRadianFromVector2(UnityEngine.Vector2 v1, UnityEngine.Vector2 v2)
	{
		// The dot product equals the cosine of the angle only for unit vectors, so callers must
		// pass normalized ones; a dot outside [-1, 1] yields NaN.
		return Acos( v1.x * v2.x + v1.y * v2.y );
	}
	
	// v1, v2 사이의 각도를 degree 값으로 구한다.
	public static float GetDegreeFromVector2(UnityEngine.Vector2 v1, UnityEngine.Vector2 v2)
	{
		// Example: (1,0) and (0,1) give acos(0) = π/2, which becomes 90.
		return GetRadianFromVector2( v1, v2) * fRadToDeg;
	}
	
	/// <summary>
	/// With unAngle 60 and fR 10 this gives about 5, and the Y version gives about 8.66.
	/// </summary>
	public static float GetPointXfromCircleEquation(uint unAngle, float fR)
	{
		return ((float)Math.Cos( unAngle * fDegToRad) * fR);
	}
	
	public static float GetPointYfromCircleEquation(uint unAngle, float fR)
	{
		return ((float)Math.Sin( unAngle * fDegToRad) * fR);
	}
	
	
	/// <summary>
	/// Unity's int overload of Random.Range excludes nMax, so (0, 3) returns 0, 1 or 2.
	/// </summary>
	public static int RandomNumber(int nMin, int nMax)
	{
		return UnityEngine.Random.Range(nMin, nMax);
	}
	
	public static bool ActiveObject(UnityEngine.GameObject Obj, bool bActive)
	{
		if(Obj == null)
		{
			log.Error("Obj == null..");
			// 딱히 객체를 찾지 못했다고 해도 그다지 멈출일은 아닌듯 싶은.
			return false;
		}
		
		if(Obj.activeSelf != bActive)
		{
			Obj.SetActive(bActive);
		}
		
		return true;
	}
	
	
	public static bool RecursiveActiveObject(UnityEngine.GameObject Obj, bool bActive)
	{
		if(Obj == null)
		{
			log.Debug( "RecursiveActiveObject() ... Obj == null..");
			// 오브젝트가 NULL 이다.
			return false;
		}
		
		if(Obj.activeSelf != bActive)
			Obj.SetActive(bActive);
		
		return true;
	}
	
	
	/// <summary>
	/// Needs x &gt;= 0; Pow(2, 3) = 2 * 2 * Pow(2, 1) = 8.
	/// </summary>
	public static int Pow(int n, int x)
    {
        if(x == 0) return 1;
        if(x == 1) return n;
        return n * Pow(n, x - 1);
    }

	public static int GetScreenWidth()
	{
		return 320;
	}

	public static int GetScreenHeight()
	{
		return 480;
	}
	
	public static string GetDeviceUUID()
	{
		return UnityEngine.SystemInfo.deviceUniqueIdentifier;
	}
	
	
	public static bool IsVaildStr(string strText)
	{
		char chKor1		= '가';
		char chKor2		= '힣';
		
		char chJap1		= '\u3000';
		char chJap2		= '\u30FF';
		
		char chChn1		= '\u4E00';
		char chChn2		= '\u9FFF';
		
		// Builds an anchored class of ASCII letters and digits, Hangul syllables, U+3000 to U+30FF
		// and U+4E00 to U+9FFF; the * lets an empty string match.
		string strPattern = @"^[a-zA-Z0-9" + chKor1 + "-" + chKor2 + chJap1 + "-" + chJap2 + chChn1 + "-" + chChn2 + "]*$";
		
		log.Debug( "Pattern = {0}", strPattern );
		return System.Text.RegularExpressions.Regex.IsMatch(strText, strPattern);
	}
	
	public static void ForceShutdown()
	{
		log.Debug( "Force Shutdown.. : Application.Quit();");
		UnityEngine.Application.Quit(); 
	}
	
	
	/// <summary>
	/// Starts from ±100000 sentinels, so an empty array returns min (100000, 100000) and max
	/// (-100000, -100000).
	/// </summary>
	public static void GetMinMaxPosirion( UnityEngine.Vector2[] varrPos, ref UnityEngine.Vector2 vPosMin, ref UnityEngine.Vector2 vPosMax)
	{
		float fMinX = 100000f, fMinY = 100000f, fMaxX = -100000f, fMaxY = -100000f;

		foreach( UnityEngine.Vector2 vPos in varrPos)
		{
			fMaxX = UnityEngine.Mathf.Max(fMaxX, vPos.x);
            fMaxY = UnityEngine.Mathf.Max(fMaxY, vPos.y);
            fMinX = UnityEngine.Mathf.Min(fMinX, vPos.x);
            fMinY = UnityEngine.Mathf.Min(fMinY, vPos.y);
		}
		
		vPosMin.Set(fMinX, fMinY);
        vPosMax.Set(fMaxX, fMaxY);
	}
	
	public static void GetMinMaxPosirion( UnityEngine.Vector3[] varrPos, ref UnityEngine.Vector3 vPosMin, ref UnityEngine.Vector3 vPosMax)
	{
		float fMinX = 100000f, fMinY = 100000f, fMinZ = 100000f;
		float fMaxX = -100000f, fMaxY = -100000f, fMaxZ = -100000f;
		
		foreach( UnityEngine.Vector3 vPos in varrPos)
		{
			fMaxX = UnityEngine.Mathf.Max(fMaxX, vPos.x);
            fMaxY = UnityEngine.Mathf.Max(fMaxY, vPos.y);
			fMaxZ = UnityEngine.Mathf.Max(fMaxZ, vPos.z);
			
            fMinX = UnityEngine.Mathf.Min(fMinX, vPos.x);
            fMinY = UnityEngine.Mathf.Min(fMinY, vPos.y);
			fMinZ = UnityEngine.Mathf.Min(fMinZ, vPos.z);
		}
		
		vPosMin.Set(fMinX, fMinY, fMinZ);
        vPosMax.Set(fMaxX, fMaxY, fMaxZ);
	}
	
	/// <summary>
	/// Commas go in from right to left at offsets taken from the original length, so each insert
	/// sits to the right of the next one and never shifts it: "1234567" gets a comma at pos 4, then
	/// at pos 1, giving "1,234,567".
	/// </summary>
	public static void Set_Comma_String(string str_Number, ref string str_Result)
	{
		str_Result = str_Number;
		
		int nCount = str_Number.Length / 3;
		
		// A length divisible by three needs one comma fewer, so "123456" gets one and becomes
		// "123,456"; an empty string drops to -1 here and is clamped below.
		if( str_Number.Length % 3 == 0)
			--nCount;

		if(nCount < 0)
            nCount = 0;

        int _nLen = str_Number.Length;
		
        for(int i = 0; i < nCount; i ++)
        {
			int pos = _nLen - (i+1)*3;
			str_Result = str_Number.Insert(pos, ",");
			str_Number = str_Result;
        }
	}
	
	
	/// <summary>
	/// Writes a 0 byte over the first space only, which cuts a C-style string in place; a buffer
	/// without a space is unchanged.
	/// </summary>
	public static void Get_Trim_Byte(ref byte[] byStr)
	{
		for(int i = 0 ; i <byStr.Length; i++)
		{
			if(byStr[i] == ' ')
			{
				byStr[i] = 0;
				break;
			}
		}
	}
	
	/// <summary>
	/// Returns the decoded text before the first space; when there is no space, any trailing NUL
	/// characters stay in the result.
	/// </summary>
	public static string Get_Trim_String(byte[] byStr)
	{
		char cSplit = ' ';
		string[] result = System.Text.Encoding.UTF8.GetString(byStr).Split(cSplit);

		if( result.Length > 0)
			return result[0];

		return string.Empty;


	}
	
	/// <summary>
	/// Keeps the decoded text before the first NUL, which drops the zero padding of a fixed-size
	/// buffer.
	/// </summary>
	public static string Get_String(byte[] byStr)
	{
		char cSplit = '\0';
		string[] result =  System.Text.Encoding.UTF8.GetString(byStr).Split(cSplit);	
		
		if( result.Length > 0)
			return result[0];

		return string.Empty;
	}
	
	
	/// <summary>
	/// Adds the seconds to the fixed base time built here, so 3600 lands one hour after it.
	/// </summary>
	public static DateTime Get_Data_Time(double time)
	{
		//시작 날짜
		return new DateTime(1970, 1, 1, 9, 0, 0).AddSeconds(time);
	}
	
	/// <summary>
	/// Borrows like column subtraction. Example: now 10:30:50 and a target of 12:10:20 on the same
	/// day give 2 h; then -20 min becomes 1 h 40 min, and -30 s becomes 39 min 30 s.
	/// </summary>
	public static void Get_Data_Time_Distance_Cur_Time(double time, ref int nDay, ref int nHour,ref int nMin, ref int nSec)
	{
		nDay	= 0;
		nHour	= 0;
		nMin	= 0;
		nSec	= 0;
		
		DateTime dt			= Defines.Get_Data_Time(time);
		
		nDay				= (dt.Date		- DateTime.Now.Date).Days;
		nHour				= dt.Hour		- DateTime.Now.Hour;
		
		if(nHour < 0)
		{
			nDay			= nDay - 1;
			nHour			= nHour + 24;
		}
		
		nMin				= dt.Minute		- DateTime.Now.Minute;

		if( nMin < 0)
		{
			nHour			= nHour - 1;
			nMin			= nMin + 60;
		}
		
		nSec				= dt.Second		- DateTime.Now.Second;
		
		if( nSec < 0)
		{
			nMin			= nMin - 1;
			nSec			= nSec + 60;
		}
		
		// Once borrowing is done, each field is clamped to 0 on its own.
		if( nDay < 0)
			nDay = 0;

		if( nHour < 0)
            nHour = 0;

        if( nMin < 0)
            nMin = 0;

        if( nSec < 0)
            nSec = 0;
		
	}
	
	
	/// <summary>
	/// Uses the same borrowing and clamping with the subtraction reversed, so it measures the time
	/// since the given moment.
	/// </summary>
	public static void Get_Data_Time_Distance_Cur_Time_Revers(double time, ref int nDay, ref int nHour,ref int nMin, ref int nSec)
	{
		nDay	= 0;
		nHour	= 0;
		nMin	= 0;
		nSec	= 0;
		
		DateTime dt			= Defines.Get_Data_Time(time);
		
		nDay				= (DateTime.Now.Date	- dt.Date).Days;
		nHour				= DateTime.Now.Hour		- dt.Hour;
		
		if(nHour < 0)
		{
			nDay			= nDay - 1;
			nHour			= nHour + 24;
		}
		
		nMin				= DateTime.Now.Minute	- dt.Minute;

		if( nMin < 0)
		{
			nHour			= nHour - 1;
			nMin			= nMin + 60;
		}
		
		nSec				= DateTime.Now.Second	- dt.Second;
		
		if( nSec < 0)
		{
			nMin			= nMin - 1;
			nSec			= nSec + 60;
		}
		
		if( nDay < 0)
			nDay = 0;

		if( nHour < 0)
            nHour = 0;

        if( nMin < 0)
            nMin = 0;

        if( nSec < 0)
            nSec = 0;
		
	}
	
}
