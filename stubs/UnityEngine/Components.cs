// Stand-in for the Unity engine's renderers, collider and audio (the engine itself is not rebuilt):
// they keep what the game sets, and an audio source keeps what it played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Sprite sprite;
	}

	public class MeshRenderer : Component
	{
		public int sortingOrder;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	/// <summary>An object takes clicks only while this is enabled.</summary>
	public class BoxCollider2D : Behaviour
	{
	}

	public class AudioClip
	{
		public readonly string name;

		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> Played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			PlayOneShot(clip, 1f);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (enabled) {
				Played.Add(clip);
			}
		}
	}
}
