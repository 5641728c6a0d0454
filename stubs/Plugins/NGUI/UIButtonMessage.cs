// Stand-in for NGUI: UIButtonMessage, which sends a message to its target when the button is clicked or pressed;
// with the game's patch method (a common.util.MethodCall whose methodParam is sent instead of the button).
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnPress,
		OnRelease,
	}

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public common.util.MethodCall method;

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick)
		{
			Send();
		}
	}

	void OnPress(bool isPressed)
	{
		if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)))
		{
			Send();
		}
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName))
		{
			return;
		}
		if (target == null)
		{
			target = gameObject;
		}
		object param = method != null ? method.methodParam : (object)gameObject;
		target.SendMessage(functionName, param, SendMessageOptions.DontRequireReceiver);
	}
}
