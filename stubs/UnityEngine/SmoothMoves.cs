// Stand-in for SmoothMoves (a 2D bone-animation package): BoneAnimation records the clip it is
// told to play and the bone textures (a material swap is taken, nothing is drawn);
// TextureFunctionMonoBehaviour carries the texture search-replace list that the game's scripts
// hand to ReplaceBoneTexture.
using System.Collections.Generic;
using UnityEngine;

namespace SmoothMoves
{
	public class AnimationClipState
	{
		public float speed = 1;
		public float length = 1;
	}

	public class TextureSearchReplace
	{
		public Texture replaceTexture;
	}

	public class BoneAnimation : MonoBehaviour
	{
		readonly Dictionary<string, AnimationClipState> clips = new Dictionary<string, AnimationClipState>();
		public string clip;
		public bool playing;
		public readonly Dictionary<string, TextureSearchReplace> boneTextures = new Dictionary<string, TextureSearchReplace>();

		public AnimationClipState this[string name]
		{
			get
			{
				if (!clips.TryGetValue(name, out var s)) clips[name] = s = new AnimationClipState();
				return s;
			}
		}

		public void Play(string name) { clip = name; playing = true; }
		public void Play(string name, PlayMode mode) => Play(name);
		public void CrossFade(string name) => Play(name);
		public bool IsPlaying(string name) => playing && clip == name;
		public void Stop(string name) { if (clip == name) playing = false; }
		public void SwapMaterial(Material from, Material to) { }
		public void ReplaceBoneTexture(string boneName, TextureSearchReplace replace) => boneTextures[boneName] = replace;
	}

	public class TextureFunctionMonoBehaviour : MonoBehaviour
	{
		public List<TextureSearchReplace> textureSearchReplaceList = new List<TextureSearchReplace>();
	}
}
