// Stand-in for Unity's audio and rendering assets (plain, not the real engine): sources keep their state and record what they play, no sound is made; renderers and materials keep their values.
using System;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float pitch = 1f;
		float vol = 1f;
		public float volume { get => vol; set => vol = Math.Clamp(value, 0f, 1f); }
		public bool isPlaying;
		// What was played, for the host and tests: Play() count, and every PlayOneShot clip in order.
		public int playCount;
		public AudioClip[] oneShots = [];

		public void Play() { isPlaying = true; playCount++; }
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => oneShots = [.. oneShots, clip];
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class TextAsset : Object
	{
		public string text = "";
	}

	public class Font : Object { }

	public class Material : Object
	{
		internal Renderer owner; // the renderer this copy was made for by Renderer.material
		public Texture mainTexture;
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1f, 1f);

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}

		// Only the main texture has offset and scale here.
		public Vector2 GetTextureOffset(string propertyName) => propertyName == "_MainTex" ? mainTextureOffset : default;
		public void SetTextureOffset(string propertyName, Vector2 offset) { if (propertyName == "_MainTex") mainTextureOffset = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { if (propertyName == "_MainTex") mainTextureScale = scale; }
	}

	public class Renderer : Component
	{
		Material[] mats = [null];

		// As in Unity, reading material(s) gives this renderer its own copy of the assigned material
		// (a blank one when none is assigned), so changing it leaves other renderers alone.
		public Material material
		{
			get => materials[0];
			set { var m = (Material[])mats.Clone(); m[0] = value; mats = m; }
		}

		public Material[] materials
		{
			get
			{
				if (Array.Exists(mats, m => m is null || !ReferenceEquals(m.owner, this)))
					mats = Array.ConvertAll(mats, m => m is null ? new Material { owner = this } : ReferenceEquals(m.owner, this) ? m : new Material(m) { owner = this });
				return (Material[])mats.Clone();
			}
			set => mats = (Material[])value.Clone();
		}
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer { }
}
