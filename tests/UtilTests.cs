/*
 * Checks the TextureUtil builders pixel by pixel, and checks VectorUtil.RayCastInsideCone against
 * sphere colliders placed in the shared scene.
 */
using UnityEngine;
using Util;
using Xunit;

public class UtilTests : SceneTest
{
	/// <summary>
	/// Converting to Color32 rounds each channel to a byte, so the checks compare whole bytes
	/// rather than floats.
	/// </summary>
	private static Color32 Pixel(Texture2D tex, int x, int y)
	{
		return tex.GetPixel(x, y);
	}

	[Fact]
	public void MakeMosaicSetsItsBorderColoursAndAlphas()
	{
		// With 4.7 the width comes out as 4. Pixels in row 0 or column 0 carry alpha 200, those in
		// row 3 or column 3 carry alpha 10, and the inner pixel (1, 1) is opaque grey.
		Texture2D tex = TextureUtil.MakeMosaic(4.7f, 10, 200);
		Assert.Equal(4, tex.width);
		Assert.Equal(new Color32(224, 224, 224, 200), Pixel(tex, 0, 0));
		Assert.Equal(new Color32(224, 224, 224, 200), Pixel(tex, 2, 0));
		Assert.Equal(new Color32(1, 1, 1, 200), Pixel(tex, 0, 2));
		Assert.Equal(new Color32(0, 0, 0, 10), Pixel(tex, 3, 1));
		Assert.Equal(new Color32(0, 0, 0, 10), Pixel(tex, 1, 3));
		Assert.Equal(new Color32(0, 0, 0, 10), Pixel(tex, 3, 3));
		Assert.Equal(new Color32(128, 128, 128, 255), Pixel(tex, 1, 1));
		Assert.Equal(TextureWrapMode.Repeat, tex.wrapMode);
	}

	[Fact]
	public void MakeMosaic2And4AreAlike()
	{
		Texture2D two = TextureUtil.MakeMosaic2(5f);
		Texture2D four = TextureUtil.MakeMosaic4(5f);
		Assert.Equal(new Color32(128, 128, 128, 255), Pixel(two, 0, 0));
		Assert.Equal(new Color32(255, 255, 255, 255), Pixel(two, 1, 0));
		Assert.Equal(new Color32(128, 128, 128, 255), Pixel(two, 4, 0));
		// Compares every pixel from (0, 0) to (4, 4), taking x as p % 5 and y as p / 5.
		for (int p = 0; p < 25; ++p) { Assert.Equal(Pixel(two, p % 5, p / 5), Pixel(four, p % 5, p / 5)); }
	}

	[Fact]
	public void MakeMosaic3RowZeroForWidthThree()
	{
		Texture2D tex = TextureUtil.MakeMosaic3(3);
		Assert.Equal(new Color32(255, 255, 255, 255), Pixel(tex, 0, 0));
		Assert.Equal(new Color32(224, 224, 224, 255), Pixel(tex, 1, 0));
		Assert.Equal(new Color32(0, 0, 0, 255), Pixel(tex, 2, 0));
	}

	[Fact]
	public void MakeAttenuationTextureFallsOffFromTheCentreToATransparentBorder()
	{
		Texture2D tex = TextureUtil.MakeAttenuationTexture(64, 1f, 1f);
		// The centre of a 64-pixel texture is full white. Alpha falls from 8 to 18 pixels out
		// along the row, and (32, 24), also 8 away, matches (40, 32).
		Assert.Equal(new Color(1f, 1f, 1f, 1f), tex.GetPixel(32, 32));
		Assert.InRange(tex.GetPixel(40, 32).a, tex.GetPixel(50, 32).a + 0.01f, 0.99f);
		Assert.Equal(tex.GetPixel(40, 32), tex.GetPixel(32, 24));
		// Column 0 and row 63 at the border are fully transparent black.
		Assert.Equal(new Color(0f, 0f, 0f, 0f), tex.GetPixel(0, 32));
		Assert.Equal(new Color(0f, 0f, 0f, 0f), tex.GetPixel(40, 63));
		Assert.Equal(TextureWrapMode.Clamp, tex.wrapMode);
	}

	[Fact]
	public void RayCastInsideConeSeesOnlyATargetAheadInRangeAndInSight()
	{
		// Local Y, the cone's axis, turned to world +X.
		Quaternion facing = Quaternion.AngleAxis(-90f, new Vector3(0f, 0f, 1f));
		// The offset from source to target is (10, -3, 1), about 10.5 long, so it lies within a
		// range of 20 but beyond 9.
		Vector3 source = new Vector3(0f, 3f, 0f);
		GameObject target = new GameObject();
		target.AddComponent<Collider>();
		target.transform.position = new Vector3(10f, 0f, 1f);

		Assert.True(VectorUtil.RayCastInsideCone(20f, source, facing, target));
		Assert.False(VectorUtil.RayCastInsideCone(9f, source, facing, target));

		GameObject wall = new GameObject();
		wall.AddComponent<Collider>();
		// This 0.5-radius sphere sits at the midpoint of source and target, so the ray meets it
		// before the target.
		wall.transform.position = new Vector3(5f, 1.5f, 0.5f);
		Assert.False(VectorUtil.RayCastInsideCone(20f, source, facing, target));

		// Removing the wall from the scene leaves only the target for later rays.
		Object.Destroy(wall);
		// The offset (10, 2, 1) is about 12.6 degrees off the +X axis.
		target.transform.position = new Vector3(10f, 5f, 1f);
		Assert.True(VectorUtil.RayCastInsideCone(20f, source, facing, target));
		// The offset (10, -3, 10) is about 46 degrees off the +X axis, so the target falls outside
		// the cone.
		target.transform.position = new Vector3(10f, 0f, 10f);
		Assert.False(VectorUtil.RayCastInsideCone(20f, source, facing, target));
	}
}
