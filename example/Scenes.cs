// The host's scene builders: the objects of 01_main, 02_map and 03_play, named, tagged and wired
// as the scripts look them up (scenes are not written; this stands in for their files), and the
// assets Resources.Load asks for. The example and the tests build scenes through these.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("01_main", MainScene);
		Host.RegisterScene("02_map", MapScene);
		Host.RegisterScene("03_play", PlayScene);
		PlayAssets();
	}

	/// <summary>An object under parent (null: at the root), active unless told.</summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		if (tag != null) g.tag = tag;
		g.active = active;
		return g;
	}

	/// <summary>An object carrying script T.</summary>
	static T Script<T>(string name, GameObject parent = null, bool active = true) where T : Component => Obj(name, parent, null, active).AddComponent<T>();

	/// <summary>A sound object as every scene has them: an AudioSource played by sound_shoot.</summary>
	static GameObject Sound(string name, GameObject parent = null)
	{
		GameObject g = Obj(name, parent);
		g.AddComponent<AudioSource>();
		g.AddComponent<sound_shoot>();
		return g;
	}

	/// <summary>Sounds named prefix0..prefix(n-1).</summary>
	static GameObject[] Sounds(string prefix, int n, GameObject parent = null)
	{
		var a = new GameObject[n];
		for (int i = 0; i < n; i++) a[i] = Sound(prefix + i, parent);
		return a;
	}

	static SpriteText Label(string name, GameObject parent = null) => Script<SpriteText>(name, parent);

	static SpriteText[] Labels(string prefix, int n, GameObject parent = null)
	{
		var a = new SpriteText[n];
		for (int i = 0; i < n; i++) a[i] = Label(prefix + i, parent);
		return a;
	}

	/// <summary>A camera tagged MainCamera, as Camera.main looks it up.</summary>
	static Camera MainCamera() => Obj("Main Camera", null, "MainCamera").AddComponent<Camera>();
}
