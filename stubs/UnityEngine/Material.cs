// Stand-in for the Unity engine: Material and Shader. Nothing is drawn; a material keeps its shader,
// texture, color and named properties.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		// A shader of that name (the stand-in has no shader files to miss).
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;

		// Replaced, never changed, on each Set, so that a copy made by Instantiate keeps its own values.
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();
		private Dictionary<string, float> floats = new Dictionary<string, float>();

		// The "_Color" property.
		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public void SetColor(string propertyName, Color color)
		{
			colors = new Dictionary<string, Color>(colors);
			colors[propertyName] = color;
		}

		public Color GetColor(string propertyName)
		{
			Color c;
			return colors.TryGetValue(propertyName, out c) ? c : new Color(0f, 0f, 0f, 0f);
		}

		public void SetFloat(string propertyName, float value)
		{
			floats = new Dictionary<string, float>(floats);
			floats[propertyName] = value;
		}
	}
}
