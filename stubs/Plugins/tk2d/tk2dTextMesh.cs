// Stand-in for 2D Toolkit: a text mesh holding its text and colour (Commit builds the mesh: nothing to draw here).
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField]
	private string _text = "";
	[SerializeField]
	private Color _color = Color.white;

	public string text
	{
		get { return _text; }
		set { _text = value; }
	}

	public Color color
	{
		get { return _color; }
		set { _color = value; }
	}

	public void Commit()
	{
	}
}
