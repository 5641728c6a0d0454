namespace DaldaRo
{
	/// <summary>
	/// 소켓 스레드 동작 종류
	/// </summary>
	public enum Socket_IO_Type
	{
		/// <summary>
		/// 바인드
		/// </summary>
		IO_Bind,
		/// <summary>
		/// Accept
		/// </summary>
		IO_Accept,
		/// <summary>
		/// 연결
		/// </summary>
		IO_Connect,
		/// <summary>
		/// 읽기
		/// </summary>
		IO_Read,
		/// <summary>
		/// 쓰기
		/// </summary>
		IO_Write
	}
}
