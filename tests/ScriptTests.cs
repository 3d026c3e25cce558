/*
 * Puts Baddie, DestroyInGame, LightCamera and TestOverlay each on a fresh GameObject and sends
 * Start or Update as the engine would. Each test then checks the velocity, scene membership,
 * textures or material values that the scripts leave behind.
 */
using UnityEngine;
using Xunit;

public class ScriptTests : SceneTest
{
	[Theory]
	[InlineData(10f, 1)]
	[InlineData(-10f, -1)]
	public void BaddieIsPushedAlongWorldXBySpeed(float speed, int sign)
	{
		GameObject go = new GameObject();
		Rigidbody body = go.AddComponent<Rigidbody>();
		go.AddComponent<Baddie>().Speed = speed;
		go.SendMessage("Update");
		// Only the sign of velocity.x is checked, since the stub's AddForce scales the force by
		// 0.02 over the mass; any push along +X or -X passes.
		Assert.Equal(sign, System.Math.Sign(body.velocity.x));
		Assert.Equal(0f, body.velocity.y);
		Assert.Equal(0f, body.velocity.z);
	}

	[Fact]
	public void DestroyInGameLeavesTheSceneAtStart()
	{
		GameObject go = new GameObject();
		go.AddComponent<DestroyInGame>();
		go.SendMessage("Start");
		// The stub's Destroy takes the object out of GameObject.scene at once, so the check holds
		// straight after Start.
		Assert.DoesNotContain(go, GameObject.scene);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void LightCameraSizesItsTexturesAndSetsTheLightMaterial(bool withTarget)
	{
		GameObject go = new GameObject();
		go.AddComponent<Camera>();
		LightCamera light = go.AddComponent<LightCamera>();
		light.RenderTex = new RenderTexture();
		// With no TargetTexture, _LightTex is not checked, because SceneTest does not reset the
		// shader's global textures between tests.
		light.TargetTexture = withTarget ? new RenderTexture() : null;
		light.LightMaterial = new Material();
		go.SendMessage("Start");

		Assert.Equal(640, light.RenderTex.width);
		Assert.Equal(360, light.RenderTex.height);
		if (withTarget)
		{
			Assert.Equal(640, light.TargetTexture.width);
			Assert.Equal(360, light.TargetTexture.height);
			Assert.Same(light.TargetTexture, Shader.GetGlobalTexture("_LightTex"));
		}
		Texture tex = light.LightMaterial.mainTexture;
		Assert.Equal(256, tex.width);
		Assert.Equal(FilterMode.Point, tex.filterMode);
		Assert.Equal(new Vector2(0.7f, 0.7f), light.LightMaterial.mainTextureScale);
		Assert.Equal(new Vector2(0.15f, 0.15f), light.LightMaterial.mainTextureOffset);
	}

	[Fact]
	public void TestOverlaySetsTheMosaicOnItsMaterialAndTheScreenOverlay()
	{
		// The expected scale and tiling below follow from this 1000 x 600 screen; the SceneTest
		// constructor restores 1920 x 1080 for the next test.
		Screen.width = 1000;
		Screen.height = 600;
		GameObject go = new GameObject();
		ScreenOverlay overlay = go.AddComponent<ScreenOverlay>();
		TestOverlay test = go.AddComponent<TestOverlay>();
		test.OverlayMaterial = new Material();
		go.SendMessage("Start");

		Texture mosaic = test.OverlayMaterial.mainTexture;
		Assert.Equal(3, mosaic.width);
		Assert.Equal(FilterMode.Point, mosaic.filterMode);
		Assert.Equal(new Vector2(333f, -200f), test.OverlayMaterial.mainTextureScale);
		Assert.Same(mosaic, overlay.texture);
		Assert.Equal(new Vector4(333f, 100f, -0.5f, -0.5f), overlay.tiling);
	}
}
