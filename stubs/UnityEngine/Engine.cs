// Stand-in for the Unity engine's static services: only what the game's scripts and the host call.
using System;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Application
	{
		/// <summary>A folder that survives between runs; a test may point it elsewhere.</summary>
		public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "cargame")).FullName;

		/// <summary>Set by Quit: the host ends once the current input is done.</summary>
		public static bool quitRequested;

		public static int loadedLevel
		{
			get { return SceneManager.loadedIndex; }
		}

		public static string loadedLevelName
		{
			get { return SceneManager.names[SceneManager.loadedIndex]; }
		}

		public static void LoadLevel(string name)
		{
			SceneManager.LoadScene(name);
		}

		public static void LoadLevel(int index)
		{
			SceneManager.LoadScene(index);
		}

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class QualitySettings
	{
		public static int masterTextureLimit;
	}
}
