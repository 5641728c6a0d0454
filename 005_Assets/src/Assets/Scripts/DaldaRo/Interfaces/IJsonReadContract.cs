namespace DaldaRo
{
	/// <summary>
	/// JSON 읽기 규약
	/// </summary>
	public interface IJsonReadContract
	{
		/// <summary>
		/// JSON 읽기
		/// </summary>
		/// <returns>읽은 JSON 반환</returns>
		string ReadJson();
	}
}
