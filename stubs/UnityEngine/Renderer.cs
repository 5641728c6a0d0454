// Stand-in for the Unity engine: Renderer, MeshRenderer and SkinnedMeshRenderer. Nothing is drawn;
// the fields keep their values.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;

		private Material[] m_Materials = new Material[0];

		// The first material; the stand-in makes no per-renderer copy, so material and sharedMaterial are the same.
		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set
			{
				if (m_Materials.Length == 0)
					m_Materials = new Material[1];
				m_Materials[0] = value;
			}
		}

		public Material material
		{
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}

		public Material[] materials
		{
			get { return m_Materials; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}
}
