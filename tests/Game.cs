using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scene with a fresh save folder and drives it as a player would.</summary>
public abstract class Game : IDisposable
{
	/// <summary>Not created here: the game's first save makes it, as on a new device.</summary>
	protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "zrobot" + Path.GetRandomFileName());

	protected Game()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveDir);
		UserInfo.isPause = UserInfo.isMarket = false;
		Scene.Load();
	}

	public void Dispose()
	{
		Directory.Delete(saveDir, true);
		Assert.Empty(World.Errors);
	}

	protected static ZRobot Robot => GameObject.Find("ZROBOT").GetComponent<ZRobot>();
	protected static Wave Wave => GameObject.Find("Wave").GetComponent<Wave>();
	protected static GameObject Find(string path) => GameObject.Find(path);
	protected static string Tex(string path) => Find(path).renderer.material.mainTexture.name;

	protected static void Frames(int n) { for (int i = 0; i < n; i++) World.Step(); }

	protected static void Press(string path) => Input.Press(Camera.main.WorldToScreenPoint(Find(path).transform.position));

	protected static void Tap(string path)
	{
		Press(path);
		Frames(1);
		Input.Release();
		Frames(1);
	}

	protected static void Key(KeyCode key, int frames = 1)
	{
		Input.SetKey(key, true);
		Frames(frames);
		Input.SetKey(key, false);
		Frames(1);
	}

	protected static GameObject Spawn(string prefab, float x, float y, float z = 5) =>
		(GameObject)UnityEngine.Object.Instantiate(Scene.Prefabs[prefab], new Vector3(x, y, z), Quaternion.identity);

	protected static GameObject Spawn(string prefab) => (GameObject)UnityEngine.Object.Instantiate(Scene.Prefabs[prefab]);

	/// <summary>Opens the shop the way the game does: the wave runs out.</summary>
	protected static void OpenShop()
	{
		Wave.waveTime = 0.1f;
		Frames(6);
		Assert.NotNull(Find("Shop"));
	}

	/// <summary>The number an HSNumber digit array shows.</summary>
	protected static int Shown(object owner, string array) =>
		int.Parse(string.Concat(Field<GameObject[]>(owner, array).Where(d => d).Select(d => (int)Math.Round(d.renderer.material.mainTextureOffset.x * 10))));

	protected static T Field<T>(object target, string name) =>
		(T)target.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);
}
