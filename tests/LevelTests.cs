/*
 * Drives the game only through Program.Command, so every check runs the same path as a typed
 * command, and the class derives from Program to use Command and level unqualified. Play asserts
 * that each command is accepted, so a refused command fails the test at the line that sent it. The
 * assertions read the labels, sprite width and panels that Program.Build wires into the level,
 * along with the shared statics of PlayerPrefs, ConsoliAds, Time and AudioListener. Those statics
 * outlive a test, so a test that depends on one resets it first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the tests share the scripts' statics, so they run one after another.
public class LevelTests : Program {
	static void Play(params string[] lines) {
		foreach (string line in lines) Assert.True(Command(line));
	}
	static string Text(GameObject o) { return o.GetComponent<UILabel>().text; }

	[Fact]
	public void HudShowsTimeCountingDownPointsAndHealth() {
		// Frames played: one for level 1, fifty for wait 5 and one for points 7, so about 5.2
		// seconds have run when the label reads 54.
		Play("level 1", "wait 5", "points 7");
		Assert.Equal("54", Text(level.TimeLabel));
		Assert.Equal("7", Text(level.PointLabel));
		Assert.Equal(360, level.healthBar.GetComponent<UISprite>().width);
	}

	[Fact]
	public void HazardTakes30OnEachEntryOfThePlayerOnly() {
		Play("level 1", "hit Player", "hit Player", "hit Enemy");
		// Two player entries take the width from 360 to 300, so each costs 30; the Enemy entry
		// costs nothing.
		Assert.Equal(300, level.healthBar.GetComponent<UISprite>().width);
	}

	[Fact]
	public void RunningOutOfTimeOrHealthFailsWithOneAd() {
		ConsoliAds.Instance.shown.Clear();
		// The kills come only after the 60 seconds are spent, so failure is expected rather than
		// completion.
		Play("level 1", "wait 60", "kill", "kill", "kill", "wait 3");
		Assert.True(level.failPanel.activeSelf);
		Assert.False(level.completePanel.activeSelf);
		Play("level 2");
		// Twelve hits of 30 take the 360 width down to 0.
		for (int i = 0; i < 12; i++) Play("hit Player");
		Play("wait 1");
		Assert.True(level.failPanel.activeSelf);
		// Each failure adds ad id 3 once.
		Assert.Equal(new[] { 3, 3 }, ConsoliAds.Instance.shown);
	}

	[Fact]
	public void KillTargetCompletesTwoSecondsLaterEvenAsTimeRunsOut() {
		// PlayerPrefs persists across tests here, so the save flag is cleared before checking that
		// completion sets it.
		PlayerPrefs.SetInt("L3", 0);
		// The third kill lands at about 57.2 seconds; completion shows two seconds later, after
		// the label reaches 0, and must still win over failure.
		Play("level 3", "wait 57", "kill", "kill", "kill", "wait 1");
		Assert.False(level.completePanel.activeSelf);
		Play("wait 2");
		Assert.Equal("0", Text(level.TimeLabel));
		Assert.True(level.completePanel.activeSelf);
		Assert.False(level.failPanel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("L3"));
	}

	[Fact]
	public void PauseStopsTheTimerAndMutesUntilResume() {
		Play("sound 0", "level 1", "escape", "wait 3");
		Assert.Equal("59", Text(level.TimeLabel));
		Assert.Equal(0, AudioListener.volume);
		Play("Resume", "wait 2");
		Assert.Equal("57", Text(level.TimeLabel));
		Assert.Equal(1, AudioListener.volume);
		Play("Pause", "sound 1");
		Assert.Equal(0, Time.timeScale);
		Play("Resume");
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void ButtonsLoadScenesAtFullSpeedAndQuit() {
		Play("level 1", "wait 5", "Pause", "Restart");
		Assert.Equal("59", Text(level.TimeLabel));
		Play("Pause", "Next");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal("59", Text(level.TimeLabel));
		Play("level 9");
		Assert.False(level.next.activeSelf);
		Play("Pause", "Menu");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		// The menu scene builds no level, so button commands are refused there.
		Assert.False(Command("Pause"));
		Assert.False(Command("fly"));
		Play("level 1", "No");
		Assert.False(Application.quitting);
		Play("Yes");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void BannerAndAdAtASceneStart() {
		Play("level 0", "banner 1", "banner 2");
		Assert.True(ConsoliAds.Instance.bannerUp);
		Play("banner 0", "banner 2");
		Assert.False(ConsoliAds.Instance.bannerUp);
		Play("ad 5");
		Assert.Equal(5, ConsoliAds.Instance.shown.Last());
	}
}
