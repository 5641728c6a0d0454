namespace DaldaRo
{
	/// <summary>
	/// 공용 바이너리 규약 (쓰기 + 읽기)
	/// </summary>
	public interface ICommonBinaryContract : IBinaryWriteContract, IBinaryReadContract
	{
	}
}
