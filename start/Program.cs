// The start: Unity's scene files and player. It builds each scene and plays frames from typed commands.
using System;
using System.Linq;
using UnityEngine;

public class Program {
	public static FunctionScript level;
	public static GameObject hazard;
	/// <summary>
	/// Command calls the FunctionScript method with the same name by reflection, so each entry must
	/// match a public method of that class.
	/// </summary>
	static string[] buttons = "Pause Resume Restart Menu Next Yes No".Split(' ');

	/// <summary>
	/// A bare object stands in for a panel or label; active sets whether it starts shown.
	/// </summary>
	static GameObject Make(bool active) {
		GameObject o = new GameObject();
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Application.LoadLevel calls this after clearing every object and invoke. Index 0, the menu,
	/// builds nothing. Every other index builds the same scene: a 60 second limit, three kills to
	/// win, complete and fail panels hidden, and a separate hazard object.
	/// </summary>
	public static void Build(int index) {
		// Cleared first, so after loading the menu the commands that need a level are refused.
		level = null;
		if (index == 0) return;
		GameObject o = new GameObject();
		level = o.AddComponent<FunctionScript>();
		o.AddComponent<EnemyCounter>().EnemyToKill = 3;
		level.totalTime = 60;
		level.gamePanel = Make(true);
		level.pausePanel = Make(true);
		level.completePanel = Make(false);
		level.failPanel = Make(false);
		level.TimeLabel = Make(true);
		level.TimeLabel.AddComponent<UILabel>();
		level.PointLabel = Make(true);
		level.PointLabel.AddComponent<UILabel>();
		level.healthBar = Make(true);
		level.healthBar.AddComponent<UISprite>();
		level.next = Make(true);
		level.ActionCam = Make(true);
		hazard = Make(true);
		hazard.AddComponent<HealthManager>();
	}

	// Plays one command and its frame; false, with nothing changed, for one it doesn't know or the scene can't do.
	public static bool Command(string line) {
		string[] w = line.Split(' ');
		string c = w[0];
		int n = 0;
		// A command in the list needs exactly one argument and any other command none. The
		// argument must be an integer, except for hit, which takes a tag. For example, "wait"
		// alone, "points x" and "kill 2" are all refused.
		if (w.Length != ("wait hit points sound level banner ad".Split(' ').Contains(c) ? 2 : 1)
			|| w.Length == 2 && c != "hit" && !int.TryParse(w[1], out n)
			|| level == null && (buttons.Contains(c) || c == "hit" || c == "kill" || c == "points")) return false;
		// This loop plays N*10-1 frames and the shared frame below adds one more, so "wait 5"
		// gives 50 frames of 0.1 s. "wait 0" gives only that one frame.
		if (c == "wait") for (int i = 1; i < n * 10; i++) Application.Frame(0.1f, false);
		else if (c == "hit") hazard.SendMessage("OnTriggerEnter", new Collider { gameObject = new GameObject { tag = w[1] } });
		else if (c == "kill") EnemyCounter.DeadEnemy++;
		else if (c == "points") FunctionScript.Points += n;
		else if (c == "sound") PlayerPrefs.SetInt("Sound", n);
		else if (c == "level") Application.LoadLevel(n);
		else if (c == "banner") new GameObject().AddComponent<BannerHandler>().BannerID = n;
		else if (c == "ad") new GameObject().AddComponent<AdsShow>().ADNumber = n;
		else if (buttons.Contains(c)) typeof(FunctionScript).GetMethod(c).Invoke(level, null);
		else if (c != "escape") return false;
		// Every accepted command ends with one 0.1 s frame, and escape is held down only during
		// that frame.
		Application.Frame(0.1f, c == "escape");
		return true;
	}

	static string Shown(GameObject o, string name) { return o.activeSelf ? " " + name : ""; }

	/// <summary>
	/// Prints one line: the scene name, then the HUD and panel state if a level is built, then the
	/// saved level flags, the banner state and every ad id shown.
	/// </summary>
	static void Print() {
		string s = Application.loadedLevelName;
		if (level != null)
			s += " time " + level.TimeLabel.GetComponent<UILabel>().text + " points " + level.PointLabel.GetComponent<UILabel>().text
				+ " health " + level.healthBar.GetComponent<UISprite>().width + " panels" + Shown(level.gamePanel, "game")
				+ Shown(level.pausePanel, "pause") + Shown(level.completePanel, "complete") + Shown(level.failPanel, "fail")
				+ " next " + level.next.activeSelf + " timeScale " + Time.timeScale + " volume " + AudioListener.volume;
		s += " saved";
		for (int i = 1; i <= 9; i++) if (PlayerPrefs.GetInt("L" + i) != 0) s += " L" + i;
		Console.WriteLine(s + " banner " + ConsoliAds.Instance.bannerUp + " ads " + string.Join(",", ConsoliAds.Instance.shown));
	}

	static void Main() {
		// Starts at Level1, not the menu, and plays one frame so that Start runs before the first
		// print.
		Application.LoadLevel(1);
		Application.Frame(0.1f, false);
		Print();
		string line;
		// Stops at end of input or once Application.Quit has been called.
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			if (Command(line.Trim())) Print();
			else Console.WriteLine("commands: wait N, escape, Pause, Resume, Restart, Menu, Next, Yes, No, hit TAG, kill, points N, sound N, level N, banner N, ad N");
		}
	}
}
