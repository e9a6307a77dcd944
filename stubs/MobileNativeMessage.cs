// Stand-in for the native popup plug-in: the popup is printed, title and message.
using UnityEngine;

public class MobileNativeMessage
{
	public MobileNativeMessage(string title, string message)
	{
		Debug.Log("Popup [" + title + "] " + message);
	}
}
