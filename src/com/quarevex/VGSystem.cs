/*
 * Reports the player's clock, its OS and store platform codes, whether it runs in a browser and
 * its device id, and writes log messages to Unity's console.
 */
using System;
using System.Diagnostics;
using UnityEngine;

namespace com.quarevex
{
	/// <summary>
	/// Clock, platform and device facts of the running player.
	/// </summary>
	public static class VGSystem
	{
		public const int MILLISECONDS_IN_SECOND = 1000;

		public const int OS_UNKNOWN = 0;
		public const int OS_WINDOWS = 10;
		public const int OS_LINUX = 11;
		public const int OS_ANDROID = 12;
		public const int OS_MAC = 13;
		public const int OS_IOS = 14;

		/// <summary>
		/// Starts timing when the type is initialized; getTimer measures from that moment.
		/// </summary>
		private static readonly Stopwatch _clock = Stopwatch.StartNew();

		/// <summary>
		/// Milliseconds since the program started.
		/// </summary>
		public static int getTimer()
		{
			// The unchecked cast wraps after int.MaxValue milliseconds, about 24.8 days of
			// running, and the result turns negative.
			return (int)_clock.ElapsedMilliseconds;
		}

		public static int getOS()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.IPhonePlayer: return OS_IOS;
				// Editor platforms map to their desktop OS, so playing in the editor reports Mac
				// or Windows.
				case RuntimePlatform.OSXPlayer:
				case RuntimePlatform.OSXEditor: return OS_MAC;
				case RuntimePlatform.Android: return OS_ANDROID;
				case RuntimePlatform.WindowsPlayer:
				case RuntimePlatform.WindowsEditor: return OS_WINDOWS;
				case RuntimePlatform.LinuxPlayer: return OS_LINUX;
				// Every other platform, WebGL and the Linux editor included, falls through to
				// OS_UNKNOWN.
				default: return OS_UNKNOWN;
			}
		}

		/// <summary>
		/// The store platform (com.galmetia.PlatformID codes).
		/// </summary>
		public static int getPlatformID()
		{
			switch (Application.platform)
			{
				// iPhone and Mac players share code 1; editors and every other platform not listed
				// give 0.
				case RuntimePlatform.IPhonePlayer:
				case RuntimePlatform.OSXPlayer: return 1;
				case RuntimePlatform.Android: return 2;
				default: return 0;
			}
		}

		public static bool isInBrowser()
		{
			return Application.platform == RuntimePlatform.WebGLPlayer;
		}

		public static string getDeviceID()
		{
			return SystemInfo.deviceUniqueIdentifier;
		}

		public static void log(string message)
		{
			UnityEngine.Debug.Log(message);
		}
	}
}
