using System.IO;

namespace DaldaRo
{
	/// <summary>
	/// 바이너리 읽기 규약
	/// </summary>
	public interface IBinaryReadContract
	{
		/// <summary>
		/// 바이너리 읽기
		/// </summary>
		void Read(BinaryReader reader);
	}
}
