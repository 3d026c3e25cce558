// A plain stand-in for the screen-overlay image effect, which draws a texture over the rendered
// screen; nothing is drawn here.
using UnityEngine;

public class ScreenOverlay : MonoBehaviour
{
	public Vector4 tiling;
	public Texture2D texture;
}
