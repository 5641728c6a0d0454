namespace DaldaRo
{
	/// <summary>
	/// 공용 프로토콜 규약
	/// </summary>
	public interface ICommonProtocol : IBinaryWriteContract, IBinaryReadContract, ICommonBinaryContract
	{
		/// <summary>
		/// 아이디
		/// </summary>
		ushort Id { get; }
	}
}
