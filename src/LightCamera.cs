using UnityEngine;

[RequireComponent (typeof (Camera))]
public class LightCamera : MonoBehaviour {
	
	// The Replacement Shader
	public Shader ReplacementShader;
	
	// The Alpha Cutoff
	public float AlphaCutoff;
	
	// The render textures, sized to the pixelated screen resolution
	public RenderTexture TargetTexture, RenderTex;
	
	// The Light Material
	public Material LightMaterial;
	
	// The resolution of the Light Texture
	public int LightTextureResolution = 256;
	public float LightTexturePowerFunction = 1.0f;
	public float LightTextureScaling = 1.0f;

	public int PixelSize = 3;
	
	// Internal PointLightTexture
	private Texture2D PointLightTexture;
	
	// Camera
	private Camera thisCamera;
	
	// Use this for initialization
	void Start () 
	{
		// RenderTex must be assigned; it is sized to the pixelated screen, e.g. 1920 / 3 = 640
		// wide.
		RenderTex.width = Screen.width / PixelSize;
		RenderTex.height = Screen.height / PixelSize;
		
		// TargetTexture is optional; when set it is shared with all shaders as _LightTex.
		if (TargetTexture != null) 
		{
			TargetTexture.width = Screen.width / PixelSize;
			TargetTexture.height = Screen.height / PixelSize;
			Shader.SetGlobalTexture("_LightTex", TargetTexture);
		}
		
		thisCamera = gameObject.GetComponent<Camera>();
		
		PointLightTexture = Util.TextureUtil.MakeAttenuationTexture(LightTextureResolution, LightTexturePowerFunction, LightTextureScaling);
		// Point filtering keeps each light texel hard-edged for the pixelated look.
		PointLightTexture.filterMode = FilterMode.Point;
		
		LightMaterial.mainTexture = PointLightTexture;
		// Scale 0.7 with offset 0.15 samples only the centred range 0.15..0.85 of the texture.
		LightMaterial.mainTextureScale = new Vector2(0.7f,0.7f);
		LightMaterial.mainTextureOffset = new Vector2(0.15f,0.15f);

	}
	
	void OnPreCull()
	{
		
	}
	
	void OnPreRender()
	{
	}
	
	void OnPostRender()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
