// A plain stand-in for the Unity engine: textures, materials, input, screen and physics as the host sets them.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FilterMode { Point, Bilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum KeyCode { None, G }

	public class Texture : Object
	{
		public int width, height;
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture
	{
		private Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixels(Color[] colors) { colors.CopyTo(pixels, 0); }

		public void SetPixels32(Color32[] colors)
		{
			for (int p = 0; p < colors.Length; ++p) { pixels[p] = colors[p]; }
		}

		/// <summary>
		/// Apply does nothing here, unlike Unity, which uploads the pixel changes to the GPU.
		/// </summary>
		public void Apply() { }

		public Color GetPixel(int x, int y) { return pixels[x + y * width]; }
	}

	public class RenderTexture : Texture
	{
	}

	public class Shader : Object
	{
		private static Dictionary<string, Texture> globalTextures = new Dictionary<string, Texture>();

		public static void SetGlobalTexture(string propertyName, Texture tex) { globalTextures[propertyName] = tex; }

		public static Texture GetGlobalTexture(string propertyName)
		{
			Texture tex;
			globalTextures.TryGetValue(propertyName, out tex);
			return tex;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1f, 1f);
		public Vector2 mainTextureOffset;

		public Material() { }

		public Material(Material source)
		{
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
		}
	}

	public static class Input
	{
		// The keys the host released in this frame.
		public static List<KeyCode> keysUp = new List<KeyCode>();

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// These are plain settable fields, unlike Unity's read-only properties.
		/// </summary>
		public static int width = 1920, height = 1080;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// Finds the nearest collider in the scene that the ray meets within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			direction.Normalize();
			float nearest = maxDistance;
			foreach (GameObject go in GameObject.scene)
			{
				Collider c = go.GetComponent<Collider>();
				if (c == null) { continue; }
				Vector3 m = origin - go.transform.position;
				float b = Vector3.Dot(m, direction);
				float disc = b * b - m.sqrMagnitude + c.radius * c.radius;
				if (disc < 0f) { continue; }
				float root = (float)System.Math.Sqrt(disc);
				// A ray starting inside a sphere hits it at distance 0 here, unlike Unity, whose
				// raycasts do not detect a collider the ray starts inside.
				float t = System.Math.Max(-b - root, 0f);
				if (t <= nearest && -b + root >= 0f)
				{
					nearest = t;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
