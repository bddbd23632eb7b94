/*
 * Builds scene 01_main in code: the camera, the screen profile script, a music source that also
 * gets dontdestroy, the shooting sound, and a maploading component whose fields are filled from
 * objects made here. MenuLoading's panel is shared with MapScene, which fills its own loader the
 * same way.
 */
using SmoothMoves;
using UnityEngine;

public static partial class Scenes
{
	static void MainScene()
	{
		MainCamera();
		Script<screen>("screen");
		Obj("Music").AddComponent<AudioSource>().gameObject.AddComponent<dontdestroy>();
		Sound("sound_shoot");

		var m = Script<maploading>("maploading");
		// MenuLoading hands back the panel and, through the out argument, writes the loading
		// dragon straight into maploading's aniclip field.
		m.loading = MenuLoading(out m.aniclip);
		m.oneMaterial = new Material();
		m.twoMaterial = new Material();
		m.splash = Obj("splash", null, null, false);
		m.pauseCollider = Obj("pauseCollider");
		m.pauseCollider.AddComponent<Collider>();
		m.pauseCollider.transform.position = new Vector3(0, 0, 1);
		m.soundPannel = Obj("soundPannel");
		m.musicOnOff = Script<UIStateToggleBtn>("musicOnOff", m.soundPannel);
		m.seffectsOnOff = Script<UIStateToggleBtn>("seffectsOnOff", m.soundPannel);
		m.speedCheck = Script<UIStateToggleBtn>("speedCheck", m.soundPannel);
		m.vibrationOnOff = Script<UIStateToggleBtn>("vibrationOnOff", m.soundPannel);
		m.speedText = Label("speedText", m.soundPannel);
		var play = Script<buttonPos>("playGameButton", null, false);
		// Five positions that buttonPos chooses among by the screen.uiValue profile.
		play.PosValue = new[] { -2.6f, -2.8f, -3.2f, -3f, -3.4f };
		m.playGameButton = play.gameObject;
		m.mainPannel = Obj("mainPannel", null, null, false);
		m.playGamePannel = Obj("playGamePannel", null, null, false);
		m.quitObj = Obj("quitObj", null, null, false);
		GameObject page = Obj("helpPage", null, null, false);
		page.AddComponent<Renderer>();
		// Help viewer in this order: the page, its left and right arrows (children of the page),
		// and a cursor; only the page gets a Renderer.
		m.helpPannel = new[] { page, Obj("helpLeft", page, null, false), Obj("helpRight", page, null, false), Obj("helpCursor", null, null, false) };
		m.hleptextures = new Texture[5];
		for (int i = 0; i < 5; i++) m.hleptextures[i] = new Texture { name = "help" + i };
		// Five textures named help0 to help4; the first is shown at start.
		page.renderer.material.mainTexture = m.hleptextures[0];
	}

	/// <summary>The hidden loading panel of 01_main and 02_map: its flying dragon and a tip.</summary>
	static GameObject MenuLoading(out BoneAnimation dragon)
	{
		GameObject g = Obj("loading", null, null, false);
		dragon = Script<BoneAnimation>("loadingDragon", g, false);
		var tip = Script<tipchange>("tip", g, false);
		tip.tiptext = tip.gameObject.AddComponent<TextMesh>();
		return g;
	}
}
