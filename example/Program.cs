// A console host that plays Unity's part for one scene: it builds the scene in code, sets the
// fields given as arguments, sends Start, then runs a frame for each line read from standard input.
using UnityEngine;
using System.Globalization;
using System.Text;

public static class Program
{
	public static void Main(string[] args)
	{
		// The block prefab is an asset, not part of the scene.
		GameObject prefab = new GameObject();
		prefab.AddComponent<Renderer>();
		GameObject.scene.Remove(prefab);

		LevelGenerator level = new GameObject().AddComponent<LevelGenerator>();
		level.prefab = prefab.transform;

		GameObject baddie = new GameObject();
		baddie.AddComponent<Rigidbody>();

		GameObject editorOnly = new GameObject();

		GameObject cameraObject = new GameObject();
		cameraObject.AddComponent<Camera>();
		LightCamera lightCamera = cameraObject.AddComponent<LightCamera>();
		lightCamera.RenderTex = new RenderTexture();
		lightCamera.TargetTexture = new RenderTexture();
		lightCamera.LightMaterial = new Material();

		GameObject overlayObject = new GameObject();
		ScreenOverlay overlay = overlayObject.AddComponent<ScreenOverlay>();
		TestOverlay testOverlay = overlayObject.AddComponent<TestOverlay>();
		testOverlay.OverlayMaterial = new Material();

		// The baddie faces +X, along its local Y axis, with the target ahead of it.
		Quaternion facing = Quaternion.AngleAxis(-90f, new Vector3(0f, 0f, 1f));
		GameObject target = new GameObject();
		target.AddComponent<Collider>();
		target.transform.position = new Vector3(10f, 0f, 0f);

		// Type.field=value sets a public field, as the inspector does.
		MonoBehaviour[] scripts = { level, baddie.AddComponent<Baddie>(), editorOnly.AddComponent<DestroyInGame>(), lightCamera, testOverlay };
		foreach (string arg in args)
		{
			string[] parts = arg.Split(new char[] { '.', '=' }, 3);
			object owner = null;
			foreach (MonoBehaviour script in scripts)
			{
				if (script.GetType().Name == parts[0]) { owner = script; }
			}
			System.Reflection.FieldInfo field = (owner == null ? typeof(Screen) : owner.GetType()).GetField(parts[1]);
			field.SetValue(owner, System.Convert.ChangeType(parts[2], field.FieldType, CultureInfo.InvariantCulture));
		}

		SendToAll("Start");
		PrintLevel(level);
		System.Console.WriteLine("DestroyInGame object in the scene: " + GameObject.scene.Contains(editorOnly));
		System.Console.WriteLine("RenderTex " + Size(lightCamera.RenderTex) + ", TargetTexture " + Size(lightCamera.TargetTexture) + ", _LightTex is TargetTexture: " + (Shader.GetGlobalTexture("_LightTex") == lightCamera.TargetTexture));
		Material light = lightCamera.LightMaterial;
		System.Console.WriteLine("Light texture " + Size(light.mainTexture) + ", filter " + light.mainTexture.filterMode + ", scale " + light.mainTextureScale + ", offset " + light.mainTextureOffset);
		System.Console.WriteLine("Overlay mosaic " + Size(overlay.texture) + ", material scale " + testOverlay.OverlayMaterial.mainTextureScale + ", tiling " + overlay.tiling);

		string line;
		while ((line = System.Console.ReadLine()) != null)
		{
			Input.keysUp.Clear();
			foreach (char key in line.ToUpperInvariant())
			{
				KeyCode code;
				if (System.Enum.TryParse(key.ToString(), out code)) { Input.keysUp.Add(code); }
			}
			SendToAll("Update");
			PrintLevel(level);
			System.Console.WriteLine("Baddie velocity " + baddie.GetComponent<Rigidbody>().velocity);
			System.Console.WriteLine("Baddie sees the target: " + VectorUtil.RayCastInsideCone(20f, baddie.transform.position, facing, target));
		}
	}

	private static void SendToAll(string methodName)
	{
		foreach (GameObject go in GameObject.scene.ToArray()) { go.SendMessage(methodName); }
	}

	private static string Size(Texture tex)
	{
		return tex.width + " x " + tex.height;
	}

	// Draws each block at its grid cell: # filled, . empty, S start, E end.
	private static void PrintLevel(LevelGenerator level)
	{
		StringBuilder[] rows = new StringBuilder[level.LevelBlockHeight];
		for (int y = 0; y < rows.Length; ++y) { rows[y] = new StringBuilder(new string(' ', level.LevelBlockWidth)); }
		foreach (GameObject go in GameObject.scene)
		{
			if (go.renderer == null) { continue; }
			Color32 c = go.renderer.material.color;
			char cell = c.b == 255 ? 'S' : c.r == 255 ? 'E' : c.r == 204 ? '.' : '#';
			Vector3 p = go.transform.position;
			rows[(int)(-p.z / level.Spacing)][(int)(p.x / level.Spacing)] = cell;
		}
		foreach (StringBuilder row in rows) { System.Console.WriteLine(row); }
	}
}
