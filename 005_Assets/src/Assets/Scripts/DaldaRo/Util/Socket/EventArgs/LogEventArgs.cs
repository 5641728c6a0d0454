namespace DaldaRo
{
	/// <summary>
	/// 로그 대리자
	/// </summary>
	/// <param name="str">문자열</param>
	public delegate void LogDelegate(string str);
}
