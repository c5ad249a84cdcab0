// Stand-in for the engine's services: Application, PlayerPrefs (a file in persistentDataPath), Resources (the
// Resources folder beside the program), WWW and WWWForm (disk or Mono's WebClient), Time, Random, Mathf, Debug.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PersistentData");

		public static string streamingAssetsPath { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StreamingAssets"); } }

		// From the UI culture's language, e.g. LANG=es_ES.UTF-8 gives Spanish.
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				while (!culture.IsNeutralCulture && !culture.Parent.Equals(CultureInfo.InvariantCulture))
					culture = culture.Parent;
				SystemLanguage language;
				if (culture.IsNeutralCulture && Enum.TryParse(culture.EnglishName, out language))
					return language;
				return SystemLanguage.Unknown;
			}
		}

		/// <summary>
		/// This stub always reports a local-area connection, whereas Unity reports the device's
		/// actual reachability, including NotReachable.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		public static void OpenURL(string url)
		{
			// This stub only prints the URL, whereas Unity opens it with the system's browser or
			// handler.
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		public static int GetInt(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			// This stub writes the whole file on every set, whereas Unity keeps changes in memory
			// until PlayerPrefs.Save or application quit.
			Save();
		}

		public static string GetString(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) ? value as string ?? "" : "";
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value ?? "";
			Save();
		}

		internal static void Forget()
		{
			values = null;
		}

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		// One line a key: "i" or "s", then the key and the value, URL-escaped, separated by spaces.
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null && loadedFrom == Application.persistentDataPath)
					return values;
				values = new Dictionary<string, object>();
				loadedFrom = Application.persistentDataPath;
				if (!File.Exists(FilePath))
					return values;
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] parts = line.Split(' ');
					if (parts.Length != 3)
						continue;
					string text = Uri.UnescapeDataString(parts[2]);
					values[Uri.UnescapeDataString(parts[1])] = parts[0] == "i" ? (object)int.Parse(text, CultureInfo.InvariantCulture) : text;
				}
				return values;
			}
		}

		static void Save()
		{
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				text.Append(pair.Value is int ? "i " : "s ").Append(Uri.EscapeDataString(pair.Key)).Append(' ').Append(Uri.EscapeDataString(value)).Append('\n');
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, text.ToString());
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		// The file under Resources whose path without extension is `path`: .png a Texture2D, .ttf a Font, .mat a Material.
		public static Object Load(string path, Type type)
		{
			string full = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
				return null;
			foreach (string file in Directory.GetFiles(dir))
			{
				if (!string.Equals(Path.GetFileNameWithoutExtension(file), Path.GetFileName(full), StringComparison.OrdinalIgnoreCase))
					continue;
				Object asset;
				if (!loaded.TryGetValue(file, out asset))
				{
					asset = MakeAsset(file);
					if (asset == null)
						continue;
					asset.name = Path.GetFileNameWithoutExtension(file);
					loaded[file] = asset;
				}
				if (type.IsInstanceOfType(asset))
					return asset;
			}
			return null;
		}

		static Object MakeAsset(string file)
		{
			string extension = Path.GetExtension(file).ToLowerInvariant();
			return extension == ".png" ? new Texture2D(0, 0) : extension == ".ttf" ? new Font() : extension == ".mat" ? (Object)new Material() : null;
		}
	}

	public sealed class WWWForm
	{
		internal readonly NameValueCollection fields = new NameValueCollection();

		public void AddField(string fieldName, string value)
		{
			fields.Add(fieldName, value);
		}
	}

	// Done once constructed: a path or file:// URL is read from disk, http(s) goes through WebClient (http_proxy honoured).
	public sealed class WWW
	{
		readonly string url;
		byte[] _bytes = new byte[0];
		string _error;

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{
					using (WebClient client = new WebClient())
					{
						_bytes = form != null ? client.UploadValues(url, "POST", form.fields) : client.DownloadData(url);
					}
				}
				else
					_bytes = File.ReadAllBytes(url.StartsWith("file://") ? url.Substring("file://".Length) : url);
			}
			catch (Exception e)
			{
				_error = e.Message;
				_bytes = new byte[0];
			}
		}

		/// <summary>
		/// Always true in this stub because the constructor fetches synchronously; in Unity a WWW
		/// downloads in the background and isDone turns true later.
		/// </summary>
		public bool isDone { get { return true; } }

		public string error { get { return _error; } }

		public byte[] bytes { get { return _bytes; } }

		public string text { get { return Encoding.UTF8.GetString(_bytes); } }

		// Named after the URL's file name without extension; null on failure.
		public Texture2D texture
		{
			get
			{
				if (_error != null)
					return null;
				// This stub gives an empty 0x0 texture whatever the bytes hold, whereas Unity
				// decodes the downloaded PNG or JPG into it.
				Texture2D tex = new Texture2D(0, 0);
				tex.name = Path.GetFileNameWithoutExtension(Uri.UnescapeDataString(url.Split('?')[0]));
				return tex;
			}
		}
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();

		public static float time { get { return Engine.time; } }

		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// max exclusive
		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Mathf
	{
		public static float Ceil(float f)
		{
			return (float)Math.Ceiling(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
