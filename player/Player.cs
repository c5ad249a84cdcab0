using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs the game's frames and takes the typed commands: look, click NAME, wait SECONDS, pause,
/// resume and quit.
/// </summary>
public static class Player
{
	/// <summary>
	/// The open screens and dialog boxes, in the order they opened.
	/// </summary>
	static List<GameObject> openBlocks = new List<GameObject>();

	public static void Start(string saveFolder)
	{
		Engine.Reset();
		Directory.CreateDirectory(saveFolder);
		Application.persistentDataPath = saveFolder;
		openBlocks.Clear();
		SceneBuilder.Build();
		Run(1f);
	}

	/// <summary>
	/// Carries out one command and returns what it shows, or null for quit.
	/// </summary>
	public static string Command(string line)
	{
		string[] words = line.Trim().Split(new char[] {' '}, 2);
		string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
		float seconds;
		switch (words[0])
		{
			case "look":
				return Look();
			case "click":
				if (!Click(argument))
				{
					return "Nothing visible to click is named " + argument + ".\n";
				}
				Run(1f);
				return string.Empty;
			case "wait":
				if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					return "wait takes a number of seconds.\n";
				}
				Run(seconds);
				return string.Empty;
			case "pause":
			case "resume":
				Engine.Broadcast("OnApplicationPause", words[0] == "pause");
				Run(1f);
				return string.Empty;
			case "quit":
				return null;
			default:
				return "Commands: look, click NAME, wait SECONDS, pause, resume, quit.\n";
		}
	}

	public static void Run(float seconds)
	{
		int frames = (int)Math.Round(seconds / Engine.FrameTime);
		for (int i = 0; i < frames; i++)
		{
			Engine.Step();
			TrackOpenBlocks();
		}
	}

	static void TrackOpenBlocks()
	{
		openBlocks.RemoveAll(block => !block || !block.activeSelf);
		foreach (Transform child in SceneBuilder.Camera.transform)
		{
			if (child.gameObject.activeSelf && !openBlocks.Contains(child.gameObject))
			{
				openBlocks.Add(child.gameObject);
			}
		}
	}

	/// <summary>
	/// Clicks the visible object of that name that listens for clicks, topmost dialog box first.
	/// </summary>
	static bool Click(string name)
	{
		TrackOpenBlocks();
		for (int i = openBlocks.Count - 1; i >= 0; i--)
		{
			foreach (Transform t in openBlocks[i].GetComponentsInChildren<Transform>())
			{
				UIEventListener listener = t.GetComponent<UIEventListener>();
				if (t.name != name || !Visible(t) || listener == null)
				{
					continue;
				}
				UIButton button = t.GetComponent<UIButton>();
				if (listener.onClick != null && (button == null || button.isEnabled))
				{
					try
					{
						listener.onClick(t.gameObject);
					}
					catch (Exception e)
					{
						Debug.Log(e);
					}
				}
				TrackOpenBlocks();
				return true;
			}
		}
		return false;
	}

	static bool Visible(Transform t)
	{
		if (!t.gameObject.activeInHierarchy)
		{
			return false;
		}
		for (; t != null; t = t.parent)
		{
			if (t.localScale.x == 0 || t.localScale.y == 0)
			{
				return false;
			}
		}
		return true;
	}

	class Item
	{
		public string Text;
		public Vector3 Position;
		public bool IsLabel;
	}

	/// <summary>
	/// Draws each open screen and dialog box as text: what is visible, top to bottom and left to
	/// right. A label shows its text, a texture its picture's name, a sprite or button without a
	/// label its name in brackets, unless a label lies on top of it.
	/// </summary>
	public static string Look()
	{
		TrackOpenBlocks();
		StringBuilder text = new StringBuilder();
		foreach (GameObject block in openBlocks)
		{
			text.AppendLine("== " + block.name + " ==");
			List<Item> items = new List<Item>();
			foreach (Transform t in block.GetComponentsInChildren<Transform>())
			{
				if (!Visible(t))
				{
					continue;
				}
				UILabel label = t.GetComponent<UILabel>();
				UITexture texture = t.GetComponent<UITexture>();
				UISprite sprite = t.GetComponent<UISprite>();
				if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
				{
					items.Add(new Item { Text = label.text.Replace("\n", " "), Position = t.position, IsLabel = true });
				}
				else if (texture != null && texture.enabled && texture.mainTexture != null)
				{
					items.Add(new Item { Text = texture.mainTexture.name, Position = t.position });
				}
				else if (((sprite != null && sprite.enabled) || t.GetComponent<UIButton>() != null) && t.GetComponentInChildren<UILabel>() == null)
				{
					items.Add(new Item { Text = "[" + t.name + "]", Position = t.position });
				}
			}
			items.RemoveAll(item => !item.IsLabel && items.Any(other => other.IsLabel && Near(other.Position.x, item.Position.x) && Near(other.Position.y, item.Position.y)));
			List<List<Item>> rows = new List<List<Item>>();
			foreach (Item item in items.OrderByDescending(item => item.Position.y))
			{
				if (rows.Count == 0 || !Near(rows[rows.Count - 1][0].Position.y, item.Position.y))
				{
					rows.Add(new List<Item>());
				}
				rows[rows.Count - 1].Add(item);
			}
			foreach (List<Item> row in rows)
			{
				text.AppendLine(string.Join(" ", row.OrderBy(r => r.Position.x).Select(r => r.Text)));
			}
		}
		AudioSource music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
		bool snow = GameObject.Find("ParticleSystem").GetComponent<ParticleSystem>().isPlaying;
		text.AppendLine("music: " + (music.isPlaying ? music.clip.name : "none") + " | snow: " + (snow ? "falling" : "none"));
		return text.ToString();
	}

	static bool Near(float a, float b)
	{
		return Math.Abs(a - b) <= 5f;
	}
}
