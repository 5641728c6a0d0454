/*
 * Declares a texture job with a stepwise form (Begin, Update, End, plus Progress) and a
 * single-call ExecuteImmediate.
 */
using UnityEngine;

namespace CITS.TextureTools.Workers
{
	public interface ITextureWorker
	{
		float Progress {get;}
		void Begin( Texture2D target, TextureInfo info );
		bool Update();
		Texture2D End();
		Texture2D ExecuteImmediate( Texture2D target, TextureInfo info );
	}
}
