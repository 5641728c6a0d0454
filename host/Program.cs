// The start: the Unity player's part. It starts the game-server stand-in on 127.0.0.1, points the game at it,
// registers the builders of the scenes the code loads, loads the first scene and runs frames, printing the log.
// Standard input: `send <GameObject path> <message> [arg]` (NGUI's button clicks; a path part `name#n` is the n-th
// child of that name, e.g. a grid's cell; arg typed as the method takes it), `key <KeyCode>`, `pause` and
// `resume` (the app to the background and back), `quit`, and
// `wait <scene>` (the lines after it wait until that scene is loaded); a line a frame.
//   dotnet run --project host [-- --offline] [--splash] [--data <folder>] [--frames <n>]
// Also `gui <button label>` (an OnGUI button, once); `--scene <name>` starts at that scene (the test scenes);
// `--tile-editor` runs the tile editor's example instead.
// In MainGame: `touch` (a tap ending, a frame long: Input.touches), `label <path>` (prints that UILabel's or
// UISysFontLabel's text, a UISlider's fill, or the sprite a tk2dSprite shows). Frames run at PlayerLoop.FrameTime of wall clock.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		List<string> options = new List<string>(args);
		Scenes.Offline = options.Contains("--offline");
		string first = options.Contains("--splash") ? Scene.SplashLine.ToString() : Scene.Booting.ToString();
		if (options.Contains("--scene"))
			first = options[options.IndexOf("--scene") + 1];
		int frames = options.Contains("--frames") ? int.Parse(options[options.IndexOf("--frames") + 1]) : 3000;
		if (options.Contains("--data"))
			PlayerLoop.DataFolder = options[options.IndexOf("--data") + 1];
		if (options.Contains("--tile-editor"))
			return TileEditor.Run();

		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		Stubs.GameServer server = Scenes.Start();
		server.Log = line => Console.WriteLine("server: " + line);
		Console.WriteLine("game server stand-in at " + server.Url + ", data folder " + PlayerLoop.DataFolder);

		Queue<string> input = new Queue<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
			{
				lock (input)
					input.Enqueue(line);
			}
		});
		reader.IsBackground = true;
		reader.Start();

		Application.LoadLevel(first);
		string level = null;
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		for (int i = 0; i < frames && !PlayerLoop.QuitRequested; i++)
		{
			lock (input)
			{
				if (input.Count > 0 && !Waits(input.Peek()))
					Command(input.Dequeue());
			}
			PlayerLoop.Frame();
			Input.touches = new Touch[0];
			if (level != Application.loadedLevelName)
			{
				level = Application.loadedLevelName;
				Console.WriteLine("scene loaded: " + level);
			}
			// each frame at PlayerLoop's frame time of wall clock, as a Unity player runs
			int ahead = (int)((i + 1) * PlayerLoop.FrameTime * 1000 - clock.ElapsedMilliseconds);
			if (ahead > 0)
				Thread.Sleep(ahead);
		}
		Console.WriteLine(PlayerLoop.QuitRequested ? "quit" : "stopped after " + frames + " frames in " + Application.loadedLevelName);
		server.Stop();
		return 0;
	}

	// `wait <scene>` holds the lines after it until that scene is loaded.
	static bool Waits(string line)
	{
		string[] w = line.Trim().Split(' ');
		if (w[0] == "party")
			return Party.Waits(w);
		return w[0] == "wait" && w.Length == 2 && (w[1] != Application.loadedLevelName || Application.isLoadingLevel);
	}

	// What the object shows: the text of the NGUI label it holds, of either kind, a bar or a sprite
	static string Label(GameObject go)
	{
		if (go == null)
			return "no object";
		if (go.GetComponent<UILabel>() != null)
			return go.GetComponent<UILabel>().text;
		if (go.GetComponent<UISysFontLabel>() != null)
			return go.GetComponent<UISysFontLabel>().text;
		// a bar (NGUI's slider, e.g. the boss's HP): how full it is; a 2D Toolkit sprite: the sprite it shows
		if (go.GetComponent<UISlider>() != null)
			return "bar " + go.GetComponent<UISlider>().sliderValue.ToString("0.00");
		if (go.GetComponent<tk2dSprite>() != null && go.GetComponent<tk2dSprite>().GetCurrentSpriteDef() != null)
			return "sprite " + go.GetComponent<tk2dSprite>().GetCurrentSpriteDef().name;
		return "no label";
	}

	// One line of typed input: a touch on a button (NGUI sends it as a message) or a key.
	static void Command(string line)
	{
		string[] w = line.Trim().Split(' ');
		if (w[0] == "send" && w.Length >= 3)
		{
			GameObject go = Send.Find(w[1]);
			if (go == null)
				Console.WriteLine("no object " + w[1]);
			else if (w.Length > 3)
				go.SendMessage(w[2], Send.Arg(go, w[2], string.Join(" ", w, 3, w.Length - 3)), SendMessageOptions.RequireReceiver);
			else
				go.SendMessage(w[2]);
		}
		else if (w[0] == "key" && w.Length == 2)
		{
			KeyCode key;
			if (Enum.TryParse(w[1], out key))
				Input.PressKey(key);
			else
				Console.WriteLine("no key " + w[1]);
		}
		else if (w[0] == "gui" && w.Length >= 2)
			GUI.Press(line.Trim().Substring(4));
		else if (w[0] == "touch")
			Input.touches = new Touch[] { new Touch { phase = TouchPhase.Ended } };
		else if (w[0] == "label" && w.Length == 2)
			Console.WriteLine(w[1] + ": " + Label(Send.Find(w[1])));
		else if (w[0] == "pause" || w[0] == "resume")
			PlayerLoop.Pause(w[0] == "pause");
		else if (w[0] == "quit")
			PlayerLoop.Quit();
		else if (w[0] == "party")
			Party.Command(w);
		else if (w[0].Length > 0 && w[0] != "wait")
			Console.WriteLine("send <GameObject path> <message> [arg] | key <KeyCode> | wait <scene> | pause | resume | quit");
	}
}
