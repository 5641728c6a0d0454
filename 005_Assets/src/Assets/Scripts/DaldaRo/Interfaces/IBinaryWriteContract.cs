using System.IO;

namespace DaldaRo
{
	/// <summary>
	/// 바이너리 쓰기 규약
	/// </summary>
	public interface IBinaryWriteContract
	{
		/// <summary>
		/// 바이너리 쓰기
		/// </summary>
		void Write(BinaryWriter writer);
	}
}
