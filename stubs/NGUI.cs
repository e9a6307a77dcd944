// Stand-in for the NGUI widgets: a sprite by name, a label's text, a panel that can be switched
// off. Nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIPanel : MonoBehaviour
{
}

public static class NGUITools
{
	// A copy of the prefab under the parent, at the parent's origin.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject child = Object.Instantiate(prefab);
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3();
		child.transform.localRotation = Quaternion.identity;
		return child;
	}
}
