// Stand-in for the NGUI interface library: the widgets' state only (text, sprite names, slider
// values, materials), with no drawing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UISlicedSprite : UISprite
{
}

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1f;
}

public class UITexture : MonoBehaviour
{
	public Material material;
}

public class UIPanel : MonoBehaviour
{
}

public class SpringPosition : MonoBehaviour
{
}

public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;
}

/// <summary>The carousel's spring: enabled when a drag settles, it disables itself a few frames later.</summary>
public class SpringPanel : MonoBehaviour
{
	int frames;

	void OnEnable ()
	{
		frames = 0;
	}

	void Update ()
	{
		if (++frames >= 5)
			enabled = false;
	}
}

/// <summary>Lays its active children out one under another.</summary>
public class UIGrid : MonoBehaviour
{
	const float cellHeight = 100f;
	public bool repositionNow;

	void Update ()
	{
		if (repositionNow) {
			repositionNow = false;
			Reposition ();
		}
	}

	public void Reposition ()
	{
		int row = 0;
		for (int i = 0; i < transform.childCount; i++)
			if (transform.GetChild (i).gameObject.activeSelf)
				transform.GetChild (i).localPosition = new Vector3 (0, -cellHeight * row++, 0);
	}
}
