/*
 * Drives the battle scene through Host as a player would. Play.Battle takes a launcher's method
 * name, the same names typed to the menu through Host.Do. Host.Do sends a button's method name,
 * and Host.Wait runs 60 frames for each second of game time. Win, or direct writes to uimanager's
 * static fields, take the place of the gameplay. The assertions read uimanager's texts, sprites
 * and canvases, the coins, levelunlock and missions kept in PlayerPrefs, and the positions of the
 * enemy boats.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests {

	/// <summary>
	/// The HUD comes first and then the finish canvas, so { true, false } means the round is still
	/// on screen and { false, true } means it has ended.
	/// </summary>
	static Canvas[] Canvases(uimanager ui) => new[] { ui.Maincanvas, ui.GameFinish };

	static void AssertFinish(uimanager ui, bool won, string coinsEarned) {
		Assert.Equal(won ? "you win" : "you lose", ui.MatchWinLooseDilogue.sprite.name);
		Assert.Equal(won ? "objective complete" : "objective failed", ui.ObjectiveComplete.sprite.name);
		Assert.Equal(coinsEarned, ui.CoinsEarnedText.text);
		Assert.Equal(new[] { false, true }, Canvases(ui).Select(c => c.enabled));
	}

	/// <summary>As the gameplay (not in the project) would: the kills so far and the round won.</summary>
	static void Win(int kills) {
		uimanager.totalNumberOfKillsInThisRound = kills;
		uimanager.taskcomplete = true;
		Host.Frame();
	}

	[Fact]
	public void RoundStartShowsTheObjectiveRewardKillsAndTime() {
		uimanager ui = Play.Battle("startgame3");
		Assert.Equal("kill 4 Ship", ui.PauseMenuObjectivetext.text);
		Assert.Equal("kill 4 Ship", ui.objectiveCompleteDisomplete.text);
		Assert.Equal("Destroy 4 Ship", ui.mainObjectivetext.text);
		Assert.Equal("600", ui.PauseMenurewardYext.text);
		Assert.Equal("0/4", ui.ShipsTowersKilled.text);
		Assert.Equal("90", ui.TimeRemaining.text);
		Assert.Equal(new[] { true, false }, Canvases(ui).Select(c => c.enabled));
	}

	[Fact]
	public void CountdownTicksWarnsAtTwentyAndEndsTheRoundAtZero() {
		uimanager ui = Play.Battle("startgame");
		// This is the third AudioSource in the order Scenes.Sounds added them: music, click, then
		// warning.
		AudioSource warning = ui.gameObject.GetComponents<AudioSource>()[2];
		// Wait(1) is 60 frames of 1/60 s, so the 60-second clock shows 59.
		Host.Wait(1);
		Assert.Equal("59", ui.TimeRemaining.text);
		// Forty seconds have now passed, leaving 20: at that point the text is red and the warning
		// is playing.
		Host.Wait(39);
		Assert.Equal("20", ui.TimeRemaining.text);
		Assert.Equal(Color.red, ui.TimeRemaining.color);
		Assert.True(warning.isPlaying);

		uimanager.totalNumberOfKillsInThisRound = 1;
		// Sixty seconds reach zero, and the extra frame lets the end of the round run. One kill
		// pays 150 coins.
		Host.Wait(20);
		Host.Frame();
		Assert.Equal("0", ui.TimeRemaining.text);
		Assert.False(GameObject.FindGameObjectWithTag("enemy").GetComponent<ShipControllerenemy>().enabled);
		Assert.False(GameObject.FindGameObjectWithTag("player").GetComponent<ShipController>().enabled);
		Assert.True(ui.PopupTimeup.activeSelf);
		Assert.Equal(150, PlayerPrefs.GetInt("coins"));
		Assert.Equal(new[] { true, false }, Canvases(ui).Select(c => c.enabled));
		// The finish canvas appears between 4.9 and 5.1 seconds after time is up, and the round
		// counts as lost.
		Host.Wait(4.9f);
		Assert.False(ui.GameFinish.enabled);
		Host.Wait(0.2f);
		AssertFinish(ui, false, "150");
	}

	[Fact]
	public void TaskCompleteUnlocksTheNextLevelAndPaysTheKills() {
		uimanager ui = Play.Battle("startgame");
		Win(1);
		Assert.Equal(1, PlayerPrefs.GetInt("levelunlock"));
		Assert.Equal(150, PlayerPrefs.GetInt("coins"));
		Assert.Equal("150", ui.coinstext[0].text);
		AssertFinish(ui, true, "150");
	}

	[Fact]
	public void UnlockTableRaisesLevelsAndMissionsAcrossTheThreeGroups() {
		// Each row gives the launcher won, then levelunlock and missions after the win.
		// levelunlock rises by one per win in order. missions reaches 1 with the fifth level of
		// the first group and 2 with the fifth level of the second.
		var wins = new (string launcher, int levelunlock, int missions)[] {
			("startgame1M1", 0, 0), // a group not yet open unlocks nothing
			("startgame", 1, 0), ("startgame1", 2, 0), ("startgame2", 3, 0), ("startgame3", 4, 0), ("startgame4", 5, 1),
			("startgame1M1", 6, 1), ("startgame2M1", 7, 1), ("startgame3M1", 8, 1), ("startgame4M1", 9, 1), ("startgame5M1", 10, 2),
			("startgame1M2", 11, 2), ("startgame2M2", 12, 2), ("startgame3M2", 13, 2), ("startgame4M2", 14, 2), ("startgame5M2", 15, 2),
			("startgame", 15, 2), // a replay lowers nothing
		};
		Play.Menu();
		foreach (var win in wins) {
			Host.Do(win.launcher);
			// Kills are set to exactly the number the mission requires, so every round in the
			// table is a win.
			Win(uimanager.totalNumberOfKillsRequiredForMission);
			Assert.Equal((win.launcher, win.levelunlock, win.missions), (win.launcher, PlayerPrefs.GetInt("levelunlock"), PlayerPrefs.GetInt("missions")));
			Host.Do("lobby");
		}
	}

	[Fact]
	public void WinningMissionTwosLastTwoLevelsOpensMissionThree() {
		// The menu starts with missions 1 and levelunlock 8 in PlayerPrefs, as after winning
		// startgame3M1 in the table above.
		Play.Menu(60, ("missions", 1), ("levelunlock", 8));
		Host.Do("startgame4M1");
		Win(5);
		Host.Do("lobby");
		// Winning startgame4M1 raises levelunlock only to 9, which does not yet open mission
		// three's button.
		Assert.False(Play.Manager<uimanagerMainmenu>().MissionButtons[2].interactable);
		Host.Do("startgame5M1");
		Win(5);
		Host.Do("lobby");
		uimanagerMainmenu menu = Play.Manager<uimanagerMainmenu>();
		Assert.Equal((10, 2), (PlayerPrefs.GetInt("levelunlock"), PlayerPrefs.GetInt("missions")));
		Assert.True(menu.MissionButtons[2].interactable);
		// Child 0 is the mission's lock, hidden once the mission opens. Level button 10 is level
		// 11, the first level of mission three.
		Assert.False(menu.MissionButtons[2].transform.GetChild(0).gameObject.activeSelf);
		Assert.True(menu.MissionLevelButtons[10].interactable);
	}

	[Fact]
	public void DestroyEndsTheRoundWonOrLostByKills() {
		uimanager ui = Play.Battle("startgame1");
		uimanager.totalNumberOfKillsInThisRound = 2;
		uimanager.destroy = true;
		// Two kills win and pay 300, and one kill below loses and pays 150. Coins add up across
		// rounds (300 + 150 = 450), and neither round changes levelunlock.
		Host.Frame();
		AssertFinish(ui, true, "300");

		Host.Do("restart");
		ui = Play.Manager<uimanager>();
		uimanager.totalNumberOfKillsInThisRound = 1;
		uimanager.destroy = true;
		Host.Frame();
		AssertFinish(ui, false, "150");
		Assert.Equal(450, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("levelunlock"));
	}

	[Fact]
	public void ObjectivePopupAndStopTimerFlagsStopTheCountdown() {
		uimanager ui = Play.Battle("startgame");
		uimanager.Taskcompletepopup = true;
		Host.Frame();
		Assert.True(ui.PopupObjective.activeSelf);
		Host.Wait(2);
		// The timer still reads 60 after 2 seconds, so the popup flag stops the countdown.
		Assert.Equal("60", ui.TimeRemaining.text);

		Host.Do("restart");
		ui = Play.Manager<uimanager>();
		uimanager.couroutinebool = true;
		Host.Wait(2);
		// couroutinebool also holds the timer at 60, but it shows no popup.
		Assert.Equal("60", ui.TimeRemaining.text);
		Assert.False(ui.PopupObjective.activeSelf);
	}

	/// <summary>
	/// An exact float match with the alpha that marks a dimmed segment.
	/// </summary>
	static int Dimmed(Image[] bar) => bar.Count(i => i.color.a == 0.114f);

	[Fact]
	public void HealthBarsDimFromTheTopAsHealthFalls() {
		uimanager ui = Play.Battle("startgame");
		uimanager.shipHealth = 85f;
		uimanager.sailHealth = 50f;
		Host.Frame();
		// Health 85 dims 4 segments (indexes 26 to 29) and health 50 dims 15 (indexes 15 to 29),
		// so dimming starts from the end of the array.
		Assert.Equal(4, Dimmed(ui.shiphealthImages));
		Assert.All(ui.shiphealthImages.Skip(26), i => Assert.Equal(0.114f, i.color.a));
		Assert.Equal(15, Dimmed(ui.sailhealthsImages));
		Assert.All(ui.sailhealthsImages.Skip(15), i => Assert.Equal(0.114f, i.color.a));
	}

	[Fact]
	public void HealthOnABoundOrAboveTheFirstSegmentLeavesTheBarsAndNoneLeftDimsAll() {
		uimanager ui = Play.Battle("startgame");
		uimanager.shipHealth = 60.4f;
		uimanager.sailHealth = 98f;
		Host.Frame();
		// Health of 60.4 and 98 leaves every segment lit, while sail health 0 below dims all 30.
		Assert.Equal(0, Dimmed(ui.shiphealthImages));
		Assert.Equal(0, Dimmed(ui.sailhealthsImages));
		uimanager.sailHealth = 0f;
		Host.Frame();
		Assert.Equal(30, Dimmed(ui.sailhealthsImages));
	}

	[Fact]
	public void PauseResumeRestartLobbyAndNextLevel() {
		uimanager ui = Play.Battle("startgame");
		Host.Do("pause");
		// With timeScale 0 the engine's deltaTime is 0, so two seconds of frames carry no game
		// time and the timer stays at 60.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(ui.pauseMenu.activeSelf);
		Host.Wait(2);
		Assert.Equal("60", ui.TimeRemaining.text);
		Host.Do("resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(ui.pauseMenu.activeSelf);
		Host.Wait(1);
		Assert.Equal("59", ui.TimeRemaining.text);

		Host.Do("restart");
		Assert.Equal("battle", Play.Scene);
		// restart reloads battle with a new uimanager, whose timer starts again at 60.
		Assert.NotSame(ui, Play.Manager<uimanager>());
		Assert.Equal("60", Play.Manager<uimanager>().TimeRemaining.text);
		Host.Do("lobby");
		Assert.Equal("menu", Play.Scene);
		Host.Do("startgame");
		Host.Do("nextlevel");
		Assert.Equal("menu", Play.Scene);
	}

	[Fact]
	public void ShipCountTurnsOnThatManyEnemyBoatsPlusOne() {
		Play.Battle("startgame2");
		// startgame2 leaves boats 0 and 1 on; FindGameObjectsWithTag counts only active objects.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("enemy").Length);
	}

	static void MovePlayer(GameObject player, GameObject[] sides, Vector3 to) {
		// The side points are moved by hand because their positions do not follow the player; this
		// keeps them 15 to either side on x.
		player.transform.position = to;
		sides[0].transform.position = new Vector3(to.x - 15f, to.y, to.z);
		sides[1].transform.position = new Vector3(to.x + 15f, to.y, to.z);
	}

	[Fact]
	public void EnemyBoatWandersSteersBesideThePlayerAndIsDestroyed() {
		Play.Battle("startgame");
		GameObject boat = GameObject.FindGameObjectWithTag("enemy");
		boatAiNavMesh ai = boat.GetComponent<boatAiNavMesh>();
		Vector3 start = boat.transform.position;
		Assert.Contains(ai.startingpoints, p => p.transform.position == start);
		Host.Wait(3);
		Assert.True(Vector3.Distance(start, boat.transform.position) > 1f);

		// The player comes within 50: the boat takes the nearer side point and turns to the player's heading.
		GameObject player = GameObject.FindGameObjectWithTag("player");
		Vector3 here = boat.transform.position;
		// The side points land at x + 15 and x + 45 from the boat, so the left one (index 0), 15
		// away, is the nearer.
		MovePlayer(player, ai.playersides, new Vector3(here.x + 30f, here.y, here.z));
		// Euler(0, 90, 0) has a y component of sin 45° ≈ 0.707, and the boat's rotation must pass
		// 0.4 on its way toward it.
		player.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Host.Wait(4);
		Assert.True(Vector3.Distance(boat.transform.position, ai.playersides[0].transform.position) < 1f);
		Assert.True(boat.transform.rotation.y > 0.4f);

		// Past 50 it stops, then wanders again.
		MovePlayer(player, ai.playersides, new Vector3(here.x + 300f, here.y, here.z));
		Host.Frame();
		Vector3 stopped = boat.transform.position;
		Host.Wait(3);
		Assert.True(Vector3.Distance(stopped, boat.transform.position) > 1f);

		// The static flag removes every enemy boat within one frame.
		boatAiNavMesh.destroy = true;
		Host.Frame();
		Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));
	}
}
