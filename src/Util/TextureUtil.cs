/*
 * Builds small square textures from colour arrays: mosaic tiles with lighter and darker edges
 * around a grey interior, and a radial falloff for lights. Each writes the array, sets the wrap
 * mode and calls Apply; Unity reads the array row by row from the bottom.
 */
using UnityEngine;

namespace Util
{
	public class TextureUtil
	{
		public TextureUtil()
		{
		}	
		
		public static Texture2D MakeMosaic(float ww, byte black, byte white)
		{
			int w = (int)ww;
			
			Color32[] mipColors = new Color32[w*w];
			
			// Fill the map with grey
			for (int p = 0; p < mipColors.Length; ++p)
			{
				mipColors[p] = new Color32(128,128,128,255);
			}
			
			// Set the outer pixels
			Color32 levelWhite = new Color32(224,224,224, white);
			Color32 levelBlack = new Color32(0,0,0, black);
		
			// Top left corner
			mipColors[0] = levelWhite;
			
			// Bottom right corner
			mipColors[w-1 + w*(w-1)] = levelBlack;
			
			// Loops cover indices 1 to w-2, so the two other corners stay grey; for w = 3 they set
			// index 1 and index 7.
			for (int p = 1; p < w-1; ++p)
			{
				mipColors[p] = levelWhite;
				
				mipColors[p + w*(w-1)] = levelBlack;
			}
			
			// The first column gets this near-black colour with the white alpha, while the last
			// column reuses levelBlack.
			levelWhite = new Color32(1,1,1, white);

			for (int p = 1; p < w-1; ++p)
			{
				mipColors[0 + p*w] = levelWhite;
				
				mipColors[(w-1) + p*w] = levelBlack;
			}
				
			
			Texture2D tex = new Texture2D (w, w);
			tex.SetPixels32 (mipColors);
			tex.wrapMode = TextureWrapMode.Repeat;
			tex.Apply();
			
			return tex;
		}
		
		public static Texture2D MakeMosaic2(float ww)
		{
			Color32 baseWhite = Color.white;

			int w = (int)ww;
			
			Color32[] mipColors = new Color32[w*w];
			
			// Fill the map with grey
			for (int p = 0; p < mipColors.Length; ++p)
			{
				mipColors[p] = new Color32(128,128,128,255);
			}
		
			// Only the first row, minus its end pixels, turns white; MakeMosaic4 builds the same
			// texture.
			for (int p = 1; p < w-1; ++p)
			{	
				mipColors[p] = baseWhite;
			}

			Texture2D tex = new Texture2D (w, w);
			tex.SetPixels32 (mipColors);
			tex.wrapMode = TextureWrapMode.Repeat;
			tex.Apply();
			
			return tex;
		
		}
		
		
		public static Texture2D MakeMosaic4(float ww)
		{
			Color32 baseWhite = Color.white;

			int w = (int)ww;
			
			Color32[] mipColors = new Color32[w*w];
			
			// Fill the map with grey
			for (int p = 0; p < mipColors.Length; ++p)
			{
				mipColors[p] = new Color32(128,128,128,255);
			}
		
			for (int p = 1; p < w-1; ++p)
			{	
				mipColors[p] = baseWhite;
			}

			Texture2D tex = new Texture2D (w, w);
			tex.SetPixels32 (mipColors);
			tex.wrapMode = TextureWrapMode.Repeat;
			tex.Apply();
			
			return tex;
		
		}
		
		public static Texture2D MakeMosaic3(int w)
		{
			Color[] mipColors = new Color[w*w];
			
			// Fill the map with grey
			for (int p = 0; p < mipColors.Length; ++p)
			{
				mipColors[p] = new Color(0.50196078431372549019607843137255f,0.50196078431372549019607843137255f,0.50196078431372549019607843137255f);
			}
			
			mipColors[0] = Color.white;
			mipColors[w-1 + (w-1)*w] = Color.black;
			
			// The white written at p+1 is turned lighter grey by the next pass, so it survives
			// only at index w-1, which the column loop then sets black.
			for (int p = 1; p < w-1; ++p)
			{
				mipColors[p] = new Color(0.87843137254901960784313725490196f,0.87843137254901960784313725490196f,0.87843137254901960784313725490196f);
				mipColors[p+1] = Color.white;
				mipColors[p + w*(w-1)] = Color.black;
			}
			
			// For w = 3 the rows end as white, lighter grey, black; then white, grey, black; then
			// grey, black, black.
			for (int p = 0; p < w-1; ++p)
			{
				mipColors[p*w] = Color.white;
				mipColors[(w-1) + w*p] = Color.black;
			}
		
				
			Texture2D tex = new Texture2D (w, w);
			tex.SetPixels (mipColors);
			tex.wrapMode = TextureWrapMode.Repeat;
			tex.Apply();
			
			return tex;
		}
		
		public static Texture2D MakeAttenuationTexture(int w, float pow, float scale)
		{
			Color[] mipColors = new Color[w*w];
			
			// Fill the map with transparency
			for (int p = 0; p < mipColors.Length; ++p)
			{
				mipColors[p] = new Color(0.0f,0.0f,0.0f,0.0f);
			}
				
			for (int x = 1; x < w-1; ++x)
			{
				for (int y = 1; y < w-1; ++y)
				{
					// Maps indices to about -1..1 around the centre; for w = 256, x = 128 gives 0
					// and x = 1 gives -0.992.
					float px = (2.0f*(x - w/2.0f)) / w;
					float py = (2.0f*(y - w/2.0f)) / w;
					
					Vector2 v = new Vector2(px, py);
					
					// distance
					float d = v.magnitude;
					
					// Intensity is 1 at the centre; with pow and scale 1, d = 1 gives 1/26, about
					// 0.038.
					float intensity = 1.0f/(1.0f + 25.0f*Mathf.Pow(d, pow)*scale);
					
					Color c = new Color(intensity, intensity, intensity, intensity);
					
					mipColors[x + y*w] = c;
				}
			}
			

				
			Texture2D tex = new Texture2D (w, w);
			tex.SetPixels (mipColors);
			// Clamp repeats the edge pixels, which stay transparent because the loops skip the
			// border.
			tex.wrapMode = TextureWrapMode.Clamp;
			tex.Apply();
			
			return tex;
		}
		
	}

}
