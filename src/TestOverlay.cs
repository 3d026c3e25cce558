/*
 * Tiles a PixelSize-wide mosaic texture across the screen, one tile per PixelSize screen pixels,
 * on OverlayMaterial and on a ScreenOverlay that must sit on the same GameObject.
 */
using UnityEngine;

public class TestOverlay : MonoBehaviour {
	
	public Material OverlayMaterial;
	private Texture2D mosaicTexture;
	
	public int PixelSize = 3;
	
	// Use this for initialization
	void Start () 
	{
		mosaicTexture = Util.TextureUtil.MakeMosaic3(PixelSize);
		mosaicTexture.filterMode = FilterMode.Point;
		
		OverlayMaterial.mainTexture = mosaicTexture;
		OverlayMaterial.mainTextureScale = new Vector2(Screen.width/PixelSize, -Screen.height/PixelSize);
		
		ScreenOverlay o = gameObject.GetComponent<ScreenOverlay>();
		
		// The division is done on integers before conversion, so 1000 / 3 gives 333.
		float dX = Screen.width / PixelSize;
		float dY = Screen.height / PixelSize;
		o.tiling = new Vector4(dX, dY / 2.0f, -0.5f, -0.5f);
		o.texture = mosaicTexture;
	}
	
	// Update is called once per frame
	void Update () 
	{		
	}
}
