// Stand-in for NGUI's UISprite: a widget that shows one sprite of an atlas.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public float alpha = 1f;

	// Sizes the widget to its sprite; the stand-in draws nothing, so there is nothing to size.
	public void MakePixelPerfect()
	{
	}
}
