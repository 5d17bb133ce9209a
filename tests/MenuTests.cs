/*
 * Drives the main menu through the Play and Host helpers and checks what the player sees and what
 * lands in PlayerPrefs. Each test starts from a known PlayerPrefs state via Play.Menu or
 * Play.FirstLaunch, presses buttons by name with Host.Do, advances time with Host.Wait or
 * Host.Frame, then asserts on the uimanagerMainmenu fields or the saved prefs. The areas covered
 * are screen switching, volumes, the ship carousel, buying and selecting ships, cannon upgrades,
 * the ad reward timer and the level launchers. The tests share static engine state, so they must
 * not run in parallel.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {

	/// <summary>
	/// Reads each canvas's enabled flag in TotalCanvases order, so the result lines up index for
	/// index with Only.
	/// </summary>
	static bool[] Enabled(uimanagerMainmenu menu) => menu.TotalCanvases.Select(c => c.enabled).ToArray();

	/// <summary>
	/// Builds the expected eight-canvas mask with only the given index on. For example, Only(2)
	/// gives {F,F,T,F,F,F,F,F}. The comparison fails if the menu has other than eight canvases.
	/// </summary>
	static bool[] Only(int canvas) => Enumerable.Range(0, 8).Select(i => i == canvas).ToArray();

	[Fact]
	public void OpeningShowsTheSavedProgressAndSavesFirstPlayVolumes() {
		// The reward time is set 60 minutes back. The int prefs stand for 1234 coins, cannon level
		// 1, ship1 owned, mission 1 reached and level 6 unlocked.
		uimanagerMainmenu menu = Play.Menu(60, ("coins", 1234), ("cannonpower", 1), ("ship1", 1), ("missions", 1), ("levelunlock", 6));
		Assert.All(menu.CoinsText, t => Assert.Equal("1234", t.text));
		// The next cannon upgrade from level 1 costs 1700, which matches the 1800 to 100 drop in
		// the cannon test.
		Assert.Equal("1700", menu.buycannontext.text);
		Assert.Equal(new[] { "level", "current level", "level" }, menu.buycannonlevels.Select(i => i.sprite.name));
		Assert.Equal("BOUGHT", menu.shippricetext.text);
		Assert.True(menu.selectbutton.activeSelf);
		Assert.False(menu.Buybutton.activeSelf);
		// With missions at 1, the first two mission buttons are usable and only the third shows
		// its first child.
		Assert.Equal(new[] { true, true, false }, menu.MissionButtons.Select(b => b.interactable));
		Assert.Equal(new[] { false, false, true }, menu.MissionButtons.Select(b => b.transform.GetChild(0).gameObject.activeSelf));
		// levelunlock 6 makes indices 0 through 6 (seven buttons) interactable, while indices 7
		// through 14 show their third child instead.
		Assert.Equal(Enumerable.Range(0, 15).Select(i => i <= 6), menu.MissionLevelButtons.Select(b => b.interactable));
		Assert.Equal(Enumerable.Range(0, 15).Select(i => i > 6), menu.MissionLevelButtons.Select(b => b.transform.GetChild(2).gameObject.activeSelf));
		// Play.Menu clears PlayerPrefs first, so this opening counts as the first play and writes
		// firstplay and a music volume of 1.
		Assert.Equal(1, PlayerPrefs.GetInt("firstplay"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("music"));
		Assert.All(menu.gameObject.GetComponents<AudioSource>(), a => Assert.Equal(1f, a.volume));
		Assert.Equal(Only(0), Enabled(menu));
	}

	[Fact]
	public void EachScreenButtonLeavesExactlyItsCanvasOn() {
		uimanagerMainmenu menu = Play.Menu();
		// The order matters, because each button is pressed from the screen the previous one left
		// showing.
		var screens = new (string button, int canvas)[] {
			("startbattle", 1), ("MissionSelectOne", 2), ("backfromlevelselect", 1), ("MissionSelecttwo", 6), ("MissionSelectthree", 7),
			("backfrommissionselect", 0), ("workshop", 3), ("backfromworkshop", 0), ("setting", 4), ("settingback", 0), ("store", 5),
		};
		foreach (var screen in screens) {
			Host.Do(screen.button);
			Assert.Equal(Only(screen.canvas), Enabled(menu));
		}
		// After store, the camera's mask drops only layer 10; after storeback it drops only layer
		// 9 instead.
		Assert.Equal(~(1 << 10), menu.maincamera.cullingMask);
		Host.Do("storeback");
		Assert.Equal(Only(0), Enabled(menu));
		Assert.Equal(~(1 << 9), menu.maincamera.cullingMask);
	}

	[Fact]
	public void SlidersSetAndSaveTheVolumesForTheNextOpening() {
		uimanagerMainmenu menu = Play.Menu();
		// The value after the slider name is the one the slider is set to.
		Host.Do("music 0.4");
		Host.Do("sound 0.3");
		// The first AudioSource follows the music slider and the other two follow the sound
		// slider.
		Assert.Equal(new[] { 0.4f, 0.3f, 0.3f }, menu.gameObject.GetComponents<AudioSource>().Select(a => a.volume));
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("music"));

		// Restarting without clearing PlayerPrefs reloads the saved volumes, and the slider values
		// are restored too.
		Host.Start();
		menu = Play.Manager<uimanagerMainmenu>();
		Assert.Equal(new[] { 0.4f, 0.3f, 0.3f }, menu.gameObject.GetComponents<AudioSource>().Select(a => a.volume));
		Assert.Equal(new[] { 0.4f, 0.3f }, menu.MusicSoundSliders.Select(s => s.value));
	}

	[Fact]
	public void CarouselSlidesOneUnitAFrameAndStopsAtEitherEnd() {
		uimanagerMainmenu menu = Play.Menu();
		Host.Do("nextship");
		// The resting x values are 0.26 for the centred ship and 30.1 for the next one, so each
		// has moved by exactly 1: 0.26 - 1 = -0.74 and 30.1 - 1 = 29.1.
		Assert.Equal(-0.74f, menu.ships[0].transform.position.x, 3);
		Assert.Equal(29.1f, menu.ships[1].transform.position.x, 3);
		// Each pass waits out the slide, checks the price and presses next again, so the loop ends
		// with one press beyond the last ship.
		foreach (string price in new[] { "3000", "4000", "BOUGHT" }) {
			Host.Wait(1);
			Assert.Equal(price, menu.shippricetext.text);
			Host.Do("nextship");
		}
		Assert.Equal(new Vector3(0.26f, 1f, -26f), menu.ships[3].transform.position);
		Assert.True(menu.selectbutton.activeSelf);
		Host.Wait(1);
		// The extra press at the last ship moves nothing.
		Assert.Equal(new Vector3(0.26f, 1f, -26f), menu.ships[3].transform.position);

		foreach (string price in new[] { "4000", "3000", "2000" }) {
			Host.Do("previousship");
			Host.Wait(1);
			Assert.Equal(price, menu.shippricetext.text);
		}
		Assert.Equal(new Vector3(30.1f, 1f, -26f), menu.ships[1].transform.position);
		// At the first ship, previous likewise leaves both positions at rest.
		Host.Do("previousship");
		Host.Wait(1);
		Assert.Equal(new Vector3(0.26f, 1f, -26f), menu.ships[0].transform.position);
		Assert.Equal(new Vector3(30.1f, 1f, -26f), menu.ships[1].transform.position);
	}

	[Fact]
	public void BuyingAShipTakesItsPriceOrShowsOutOfCash() {
		// The ship shown on opening costs 2000, so 2500 coins leave 500.
		uimanagerMainmenu menu = Play.Menu(60, ("coins", 2500));
		Host.Do("buyship");
		Assert.Equal(500, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("ship1"));
		Assert.Equal("BOUGHT", menu.shippricetext.text);
		Assert.True(menu.selectbutton.activeSelf);
		Assert.False(menu.Buybutton.activeSelf);

		Host.Do("nextship");
		Host.Wait(1);
		// The next ship costs 3000, more than the 500 left. This raises the out-of-cash popup and
		// leaves coins, ownership and the price unchanged.
		Host.Do("buyship");
		Assert.True(menu.outofcash1.GetComponent<Animator>().GetBool("out"));
		Assert.Equal(500, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("ship2"));
		Assert.Equal("3000", menu.shippricetext.text);
	}

	[Fact]
	public void SelectedShipIsSavedAndShownInTheBattle() {
		uimanagerMainmenu menu = Play.Menu();
		// Selecting from the store returns to canvas 0.
		Host.Do("store");
		Host.Do("nextship");
		Host.Wait(1);
		Host.Do("selectship");
		// One next from the opening ship selects ship 2.
		Assert.Equal(2, PlayerPrefs.GetInt("ship"));
		Assert.Equal(Only(0), Enabled(menu));

		// The battle reads the saved ship, so only ships[2] and that ship's two gun renderers are
		// enabled.
		Host.Do("startgame");
		uimanager battle = Play.Manager<uimanager>();
		Assert.Equal(new[] { false, false, true, false }, battle.ships.Select(s => s.GetComponent<MeshRenderer>().enabled));
		Assert.True(battle.gunsship2.GetComponent<MeshRenderer>().enabled && battle.gunship22.GetComponent<MeshRenderer>().enabled);
		Assert.False(battle.gunsship3.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void CannonUpgradesTwiceToMaxAndNeedsTheCoins() {
		uimanagerMainmenu menu = Play.Menu(60, ("coins", 3000));
		// The first upgrade costs 1500: 3000 - 1500 leaves 1500, which also appears in the coin
		// text.
		Host.Do("buycanonstime");
		Assert.Equal(1500, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("cannonpower"));
		Assert.Equal("1700", menu.buycannontext.text);
		Assert.Equal("1500", menu.CoinsText[0].text);

		Host.Do("buycanonstime");
		// The second upgrade needs 1700, more than the 1500 held.
		Assert.True(menu.outofcash2.GetComponent<Animator>().GetBool("out"));
		Assert.Equal(1, PlayerPrefs.GetInt("cannonpower"));

		PlayerPrefs.SetInt("coins", 1800);
		// 1800 - 1700 leaves 100, and level 2 is the maximum.
		Host.Do("buycanonstime");
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
		Assert.Equal("MAX", menu.buycannontext.text);
		Assert.Equal(new[] { "level", "level", "current level" }, menu.buycannonlevels.Select(i => i.sprite.name));

		// At MAX, a further press neither charges coins nor raises the level.
		Host.Do("buycanonstime");
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("cannonpower"));
	}

	[Fact]
	public void AdRewardsFiftyCoinsEveryThreeMinutesAndCountsDownMeanwhile() {
		// First launch stamps sysString with the current time, so an ad right after skipping falls
		// inside the three-minute wait.
		Play.FirstLaunch();
		Host.Do("skipbutton");
		uimanagerMainmenu menu = Play.Manager<uimanagerMainmenu>();
		Host.Do("addcoinsbuywatchingadd");
		Assert.True(menu.outoftime.GetComponent<Animator>().GetBool("out"));
		// The countdown reads 00:02 or 00:03 minutes depending on rounding at this moment.
		Assert.Matches(@"^WAIT 00:0[23]:\d\d FOR MORE$", menu.outoftimetext.text);
		string shown = menu.outoftimetext.text;
		// Over a second of real time must pass for the displayed seconds to change.
		System.Threading.Thread.Sleep(1100);
		Host.Frame();
		Assert.NotEqual(shown, menu.outoftimetext.text);
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		Host.Do("earntimeback");
		Assert.False(menu.outoftime.activeSelf);

		// Four minutes since the last reward exceeds three, so this ad pays.
		menu = Play.Menu(4);
		Host.Do("addcoinsbuywatchingadd");
		Assert.Equal(50, PlayerPrefs.GetInt("coins"));
		Assert.Equal("50", menu.CoinsText[0].text);
		// Paying restamps sysString with the current time, stored as DateTime.ToBinary text.
		Assert.True(DateTime.Now - DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("sysString"))) < TimeSpan.FromMinutes(1));
	}

	[Fact]
	public void EachLauncherSetsItsLevelAndLoadsTheBattle() {
		// Each row gives the launcher's mission, the kills required,
		// NUMBEROFSHIPSCONTROLLER.numbers and the starting time text.
		var levels = new (string launcher, int mission, int kills, int ships, int time)[] {
			("startgame", 0, 1, 0, 60), ("startgame1", 0, 2, 0, 60), ("startgame2", 0, 3, 1, 75), ("startgame3", 0, 4, 2, 90), ("startgame4", 0, 5, 2, 99),
			("startgame1M1", 1, 2, 0, 60), ("startgame2M1", 1, 3, 1, 75), ("startgame3M1", 1, 4, 2, 80), ("startgame4M1", 1, 5, 2, 90), ("startgame5M1", 1, 5, 3, 90),
			("startgame1M2", 2, 2, 0, 60), ("startgame2M2", 2, 3, 1, 70), ("startgame3M2", 2, 4, 2, 80), ("startgame4M2", 2, 5, 2, 90), ("startgame5M2", 2, 5, 3, 80),
		};
		Play.Menu();
		foreach (var level in levels) {
			Host.Do(level.launcher);
			Assert.Equal("battle", Play.Scene);
			Assert.Equal((level.mission, level.kills, level.ships), (uimanager.missionnumber, uimanager.totalNumberOfKillsRequiredForMission, NUMBEROFSHIPSCONTROLLER.numbers));
			Assert.Equal(level.time.ToString(), Play.Manager<uimanager>().TimeRemaining.text);
			// lobby returns to the menu so the next launcher can be pressed.
			Host.Do("lobby");
		}
		Host.Do("Tutorial");
		Assert.Equal("tutorial", Play.Scene);
	}
}
