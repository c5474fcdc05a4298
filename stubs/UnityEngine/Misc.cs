// Stand-in for UnityEngine's small types: Debug, attributes, Color, curves, audio, animator, camera, renderer, materials, textures.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>
		/// Writes to standard output instead of Unity's console, so a test can catch messages by
		/// redirecting Console.Out; the overload below ignores its context.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public enum KeyCode
	{
		None, K, R, S, T, W
	}

	public enum SystemLanguage { English, Russian }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public class HideInInspector : Attribute { }

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
		/// <summary>
		/// Exact comparison of all four channels, whereas Unity's Color == treats nearly equal
		/// colours as equal.
		/// </summary>
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object other) { return other is Color c && this == c; }
		public override int GetHashCode() { return HashCode.Combine(r, g, b, a); }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	[Serializable]
	public class AnimationCurve
	{
		// No curve is built with keys, so every curve is flat at 0.
		public float Evaluate(float time)
		{
			return 0f;
		}
	}

	public class AudioClip : Object
	{
		public int samples, frequency;
		public float length { get { return (float)samples / frequency; } }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		bool playing;
		float playTime;
		public bool isPlaying { get { return playing && clip != null && Time.time - playTime < clip.length; } }
		public void Play() { playing = true; playTime = Time.time; }
		public void Stop() { playing = false; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, float> floats;
		public void SetFloat(string name, float value) { (floats ??= new Dictionary<string, float>())[name] = value; }
		public float GetFloat(string name) { return floats != null && floats.TryGetValue(name, out float v) ? v : 0f; }
		/// <summary>
		/// Empty here, where Unity sets the named trigger parameter.
		/// </summary>
		public void SetTrigger(string name) { }
	}

	public class Camera : Behaviour { }

	public class Renderer : Component
	{
		public Material sharedMaterial;
		Material own;
		// First use copies the shared material; the copy becomes this renderer's own.
		public Material material
		{
			get
			{
				// The copy keeps the source's name, without the " (Instance)" suffix that Unity
				// adds.
				if (own == null)
					own = sharedMaterial = new Material(sharedMaterial);
				return own;
			}
		}
	}

	public class Material : Object
	{
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Material() { }
		public Material(Material source) { name = source.name; textures = new Dictionary<string, Texture>(source.textures); }
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
}
