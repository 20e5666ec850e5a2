// The start: does the part of Unity's scene files and player. It builds each scene, wires the
// scripts' fields and plays frames of 0.1 s from commands typed on standard input.
using System;
using System.Linq;
using UnityEngine;

public class Program {
	public static FunctionScript level;
	public static GameObject hazard;
	static string[] buttons = { "Pause", "Resume", "Restart", "Menu", "Next", "Yes", "No" };

	public static void Build(int index) {
		level = null;
		hazard = null;
		if (index == 0) return;
		GameObject o = new GameObject();
		level = o.AddComponent<FunctionScript>();
		o.AddComponent<EnemyCounter>().EnemyToKill = 3;
		level.totalTime = 60;
		level.gamePanel = new GameObject();
		level.pausePanel = new GameObject();
		level.completePanel = new GameObject();
		level.completePanel.SetActive(false);
		level.failPanel = new GameObject();
		level.failPanel.SetActive(false);
		level.TimeLabel = new GameObject();
		level.TimeLabel.AddComponent<UILabel>();
		level.PointLabel = new GameObject();
		level.PointLabel.AddComponent<UILabel>();
		level.healthBar = new GameObject();
		level.healthBar.AddComponent<UISprite>();
		level.next = new GameObject();
		level.ActionCam = new GameObject();
		hazard = new GameObject();
		hazard.AddComponent<HealthManager>();
	}

	// Plays one command and its frame; false, with nothing changed, for one it doesn't know or the scene can't do.
	public static bool Command(string line) {
		string[] w = line.Split(' ');
		bool arg = "wait hit points sound level banner ad".Split(' ').Contains(w[0]);
		int n = 0;
		if (w.Length != (arg ? 2 : 1) || arg && w[0] != "hit" && !int.TryParse(w[1], out n)) return false;
		if (level == null && (buttons.Contains(w[0]) || w[0] == "hit" || w[0] == "kill" || w[0] == "points")) return false;
		switch (w[0]) {
		case "wait": for (int i = 1; i < n * 10; i++) Application.Frame(0.1f, false); break;
		case "escape": break;
		case "hit": hazard.SendMessage("OnTriggerEnter", new Collider { gameObject = new GameObject { tag = w[1] } }); break;
		case "kill": EnemyCounter.DeadEnemy++; break;
		case "points": FunctionScript.Points += n; break;
		case "sound": PlayerPrefs.SetInt("Sound", n); break;
		case "level": Application.LoadLevel(n); break;
		case "banner": new GameObject().AddComponent<BannerHandler>().BannerID = n; break;
		case "ad": new GameObject().AddComponent<AdsShow>().ADNumber = n; break;
		default:
			if (!buttons.Contains(w[0])) return false;
			typeof(FunctionScript).GetMethod(w[0]).Invoke(level, null);
			break;
		}
		Application.Frame(0.1f, w[0] == "escape");
		return true;
	}

	static string Shown(GameObject o, string name) { return o.activeSelf ? " " + name : ""; }

	static void Print() {
		string s = Application.loadedLevelName;
		if (level != null)
			s += " | time " + level.TimeLabel.GetComponent<UILabel>().text + " | points " + level.PointLabel.GetComponent<UILabel>().text
				+ " | health " + level.healthBar.GetComponent<UISprite>().width + " | panels" + Shown(level.gamePanel, "game")
				+ Shown(level.pausePanel, "pause") + Shown(level.completePanel, "complete") + Shown(level.failPanel, "fail")
				+ " | next " + level.next.activeSelf + " | timeScale " + Time.timeScale + " | volume " + AudioListener.volume;
		s += " | saved";
		for (int i = 1; i <= 9; i++) if (PlayerPrefs.GetInt("L" + i) != 0) s += " L" + i;
		Console.WriteLine(s + " | banner " + ConsoliAds.Instance.bannerUp + " | ads " + string.Join(",", ConsoliAds.Instance.shown));
	}

	static void Main() {
		Application.LoadLevel(1);
		Application.Frame(0.1f, false);
		Print();
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			if (Command(line.Trim())) Print();
			else Console.WriteLine("commands: wait N, escape, Pause, Resume, Restart, Menu, Next, Yes, No, hit TAG, kill, points N, sound N, level N, banner N, ad N");
		}
	}
}
