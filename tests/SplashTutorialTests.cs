/*
 * Covers the first-launch path through the splash into the tutorial, the typed walkthrough, and
 * skipping it. Each test starts from Play.FirstLaunch, which clears PlayerPrefs. Progress is
 * driven by pressing buttons with Host.Do, waiting with Host.Wait, or moving the camera, player or
 * static flag that each step waits for.
 */
using UnityEngine;
using Xunit;

public class SplashTutorialTests {

	[Fact]
	public void FirstLaunchGoesToTheTutorialAndLaterOnesToTheMenu() {
		Play.FirstLaunch();
		Assert.Equal("tutorial", Play.Scene);
		// The first launch writes sysString, which the menu's ad timer later reads.
		Assert.NotEqual("", PlayerPrefs.GetString("sysString"));

		// Restarting without clearing prefs, and with the tutorial marked done, goes to the menu
		// instead.
		PlayerPrefs.SetInt("tutorial", 1);
		Host.Start();
		Assert.Equal("menu", Play.Scene);
	}

	[Fact]
	public void WalkthroughTypesEachStepAndWaitsForThePlayer() {
		Play.FirstLaunch();
		uimanagertutorial tutorial = Play.Manager<uimanagertutorial>();
		// The text is typed out a letter at a time: only the first letter shows at start, and the
		// full text shows after a wait.
		Assert.Equal("W", tutorial.t.text);
		Host.Wait(1);
		Assert.Equal(tutorial.textToWrite, tutorial.t.text);
		Assert.True(tutorial.buttons[4].activeSelf);

		Host.Do("nextbutton");
		Assert.True(tutorial.hand.activeSelf);
		Host.Wait(3);
		Host.Do("nextbutton");
		Assert.False(tutorial.hand.activeSelf);
		Host.Wait(4);
		Assert.StartsWith("NOW PRESS AND HOLD", tutorial.t.text);

		// Step 3: the camera stick, until the player turns the camera.
		Host.Do("nextbutton");
		Assert.False(tutorial.page.activeSelf);
		Assert.True(tutorial.buttons[3].activeSelf && tutorial.hand1.activeSelf);
		Host.Wait(1);
		Assert.False(tutorial.page.activeSelf);
		// Turning the camera to a yaw of 100 is what lets this step bring the page back.
		tutorial.lookingcamera.transform.rotation = Quaternion.Euler(0f, 100f, 0f);
		Host.Wait(4);
		Assert.True(tutorial.page.activeSelf);
		Assert.Equal("NOW TRY TO REACH NEAR THE ENEMY , SHIP STEERING IS IN THE VERY LEFT BOTTOM CORNER", tutorial.t.text);

		// Step 5: the steering, until the player comes within 20 of the enemy.
		Host.Do("nextbutton");
		Assert.True(tutorial.buttons[2].activeSelf && tutorial.buttons[2].GetComponent<stickcontroller>().enabled);
		Vector3 enemy = tutorial.enemy.transform.position;
		// Placing the player 19 units away on x puts it within the 20 the step needs.
		tutorial.player.transform.position = new Vector3(enemy.x + 19f, enemy.y, enemy.z);
		Host.Wait(3);
		Assert.StartsWith("NOW AS YOU ARE VERY CLOSE", tutorial.t.text);

		// Step 7: the fire buttons, until the enemy is sunk.
		Host.Do("nextbutton");
		Assert.True(tutorial.buttons[0].activeSelf && tutorial.hand3.activeSelf);
		// Setting the static flag this step waits on lets it finish without sinking the enemy.
		uimanagertutorial.tutorialfinish = true;
		Host.Wait(3);
		Assert.StartsWith("WOW YOU LEARN QUICKLY", tutorial.t.text);

		// The last press saves the tutorial as done and loads the menu.
		Host.Do("nextbutton");
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
		Assert.Equal("menu", Play.Scene);
	}

	[Fact]
	public void SkipSavesTheTutorialAsDoneAndGoesToTheMenu() {
		Play.FirstLaunch();
		// Skipping saves the same flag as finishing the walkthrough.
		Host.Do("skipbutton");
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
		Assert.Equal("menu", Play.Scene);
	}
}
