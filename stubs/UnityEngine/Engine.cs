// Stand-in for the rest of the Unity engine that the scripts call: Application (data folder and
// scene loading), AsyncOperation, WaitForSeconds, Camera, textures, particles, collisions and audio.
// Nothing is drawn or heard: a played clip is printed.
using System;

namespace UnityEngine
{
	public static class Application
	{
		// The folder the host sets for the game's saves.
		public static string persistentDataPath = ".";

		// The scene is built at the end of the frame, once everything not kept is destroyed.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Host.LoadLevelAsync(name);
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;

		public void Render()
		{
		}
	}

	public class Texture : Object
	{
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			name = width + "x" + height;
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class Collision
	{
		public GameObject gameObject { get; }

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("Sound " + clip.name + " at " + position);
		}
	}
}
