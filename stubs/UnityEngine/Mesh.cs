// Stand-in for the Unity engine: Mesh and MeshFilter. Nothing is drawn; a mesh keeps its arrays.
namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Color[] colors = new Color[0];

		public void Clear()
		{
			vertices = new Vector3[0];
			uv = new Vector2[0];
			triangles = new int[0];
			colors = new Color[0];
		}

		public void RecalculateNormals()
		{
		}
	}

	public class MeshFilter : Component
	{
		private Mesh m_Mesh;

		// The filter's mesh, made (empty) on first use when none was set, as in Unity.
		public Mesh mesh
		{
			get
			{
				if (m_Mesh == null)
					m_Mesh = new Mesh();
				return m_Mesh;
			}
			set { m_Mesh = value; }
		}
	}
}
