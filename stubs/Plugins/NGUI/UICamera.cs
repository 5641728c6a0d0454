// Stand-in for NGUI: UICamera; the host delivers touches as NGUI's messages (OnClick, OnPress ...) by SendMessage.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// The object that gets the touches that hit no widget.
	public static GameObject fallThrough;
}
