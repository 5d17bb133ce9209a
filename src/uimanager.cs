/*
 * Runs the in-match interface of a naval mission. Start reads saved settings, shows the chosen
 * ship model, resets the shared static round state and starts a one-second countdown. Update polls
 * those public statics every frame to stop the timer, show popups, award 150 coins per kill,
 * record level unlocks in PlayerPrefs and swap the main canvas for the finish canvas. It also dims
 * health-bar segments when shipHealth or sailHealth drop. Button handlers pause, resume, restart
 * or leave the level, and all of them except resume show an interstitial ad when one has loaded,
 * then request the next.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds.Api;




/// <summary>
/// The static fields outlive scene loads, so Start resets them and each scene begins a fresh round.
/// </summary>
public class uimanager : MonoBehaviour {

	/// <summary>
	/// Ad unit identifier handed to every InterstitialAd that RequestAd creates.
	/// </summary>
	public string InterstitialID;

	/// <summary>
	/// Each RequestAd call replaces this ad. The button handlers show it only when IsLoaded reports
	/// true.
	/// </summary>
	private InterstitialAd interstitial;


	/// <summary>
	/// Filled from the AudioSource components on this GameObject, and at least three are needed:
	/// index 0 plays music, index 1 plays button clicks and index 2 plays the low-time warning.
	/// </summary>
	private AudioSource[] audios;
	public GameObject pauseMenu ;
	public Text PauseMenuObjectivetext;
	public Text PauseMenurewardYext;
	public GameObject[] enemies;
	public Canvas Maincanvas;
	public Canvas GameFinish;
	/// <summary>
	/// Ranges 0 to 100 and is reset to 100 in Start. The health bars are redrawn only when this
	/// falls below lastshiphealth.
	/// </summary>
	public static float shipHealth;
	/// <summary>
	/// Same 0 to 100 range and redraw rule as shipHealth, applied to the sail bar.
	/// </summary>
	public static float sailHealth;
	/// <summary>
	/// Health values last drawn into the bars. Update compares against them so that each drop
	/// redraws the bar once.
	/// </summary>
	float lastshiphealth;
	float lastsailhealth;
	/// <summary>
	/// Each bar array needs at least 30 entries, because Update indexes 0 to 29.
	/// </summary>
	public Image[] shiphealthImages;
	public Image[] sailhealthsImages;
	public Text TimeRemaining;
	/// <summary>
	/// Seconds left, counted down by descreseNos. Start overwrites the inspector value with
	/// totaltimeformissioncorrected.
	/// </summary>
	public float TotalTimeForMission;
	/// <summary>
	/// Must hold the mission length before Start runs, because Start copies it.
	/// </summary>
	public static float totaltimeformissioncorrected;

	/// <summary>
	/// Sets the objective texts and the shown reward, and selects which unlock branch Update takes.
	/// </summary>
	public static int totalNumberOfKillsRequiredForMission;
	/// <summary>
	/// Reset to 0 in Start. The coins awarded at the end are 150 times this count, so 3 kills add
	/// 450.
	/// </summary>
	public static int totalNumberOfKillsInThisRound;
	/// <summary>
	/// When this is set while taskcomplete is false, Update ends the round as a win or a loss
	/// depending on the kill count, then clears it.
	/// </summary>
	public static bool destroy = false;
	public Image MatchWinLooseDilogue;
	/// <summary>
	/// Index 0 is shown for a win and index 1 for a loss. ObjectiveCompleteSprites uses the same
	/// order.
	/// </summary>
	public Sprite[] MatchWinLooseDilogueSprite;

	public Image ObjectiveComplete;
	public Sprite[] ObjectiveCompleteSprites;
	public Text CoinsEarnedText;
	/// <summary>
	/// When this is true and destroy is false, Update records level progress, awards coins, shows
	/// the finish canvas and clears it.
	/// </summary>
	public static bool taskcomplete = false;
	public GameObject PopupObjective;
	public GameObject PopupTimeup;
	/// <summary>
	/// Paired with tempfortaskcompletepopup so the objective popup opens and the timer stops at
	/// most once per scene.
	/// </summary>
	public static bool Taskcompletepopup=false;
	public Text ShipsTowersKilled;
	bool tempfortaskcompletepopup = false;
	/// <summary>
	/// Stops the countdown once, guarded by tempcouroutinebool, without showing any popup.
	/// </summary>
	public static bool couroutinebool = false;
	bool tempcouroutinebool = false;

	/// <summary>
	/// Every label that displays the saved coin total. All of them are refreshed whenever coins are
	/// awarded.
	/// </summary>
	public Text[] coinstext;
	/// <summary>
	/// loadingobject serves lobby and nextlevel, while loadingobject1 serves restart. Each needs a
	/// LoadLevelOnClick component that receives the start message.
	/// </summary>
	public GameObject loadingobject;
	public GameObject loadingobject1;
	public Text objectiveCompleteDisomplete;
	public Text mainObjectivetext;
	/// <summary>
	/// Mission group being played. An unlock branch fires only when this equals the saved missions
	/// value.
	/// </summary>
	public static int missionnumber = 0;
	/// <summary>
	/// Keeps the time-up handling to a single run, since the time stays at or below zero on every
	/// later frame.
	/// </summary>
	bool timeupnothandled = true;
	/// <summary>
	/// Four hull models, indexed by the saved ship choice. The gun meshes below belong to choices 2
	/// and 3.
	/// </summary>
	public GameObject[] ships;
	public GameObject gunsship2;
	public GameObject gunship22;
	public GameObject gunsship3;
	public GameObject gunsship33;
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The first interstitial is requested at once so it can load during play. GetComponents
		// returns the sources in component order, and that order fixes their roles.
		RequestAd ();		audios = gameObject.GetComponents <AudioSource>();

		// PlayerPrefs.GetFloat returns 0 for a missing key, so both volumes stay muted until a
		// setting has been saved.
		audios [0].volume = PlayerPrefs.GetFloat ("music");


		audios [1].volume = PlayerPrefs.GetFloat ("sound");
		audios [2].volume = PlayerPrefs.GetFloat ("sound");

		for (int i = 0; i < coinstext.Length; i++) {
			coinstext [i].text = PlayerPrefs.GetInt ("coins").ToString();
		}


		// Only one of the four hull meshes is left visible. A ship value outside 0 to 3 leaves
		// every renderer as the scene set it.
		if (PlayerPrefs.GetInt ("ship") == 0) {
			ships [1].GetComponent<MeshRenderer>().enabled = false;
			ships [0].GetComponent<MeshRenderer>().enabled = true;
			ships [2].GetComponent<MeshRenderer>().enabled = false;
			ships [3].GetComponent<MeshRenderer>().enabled = false;

		} else if (PlayerPrefs.GetInt ("ship") == 1) {
			ships [1].GetComponent<MeshRenderer>().enabled = true;
			ships [0].GetComponent<MeshRenderer>().enabled = false;
			ships [2].GetComponent<MeshRenderer>().enabled = false;
			ships [3].GetComponent<MeshRenderer>().enabled = false;

		} else if (PlayerPrefs.GetInt ("ship") == 2) {
			ships [1].GetComponent<MeshRenderer>().enabled = false;
			ships [0].GetComponent<MeshRenderer>().enabled = false;
			ships [2].GetComponent<MeshRenderer>().enabled = true;
			ships [3].GetComponent<MeshRenderer>().enabled = false;
			// Choices 2 and 3 also show their own pair of gun meshes. Nothing here hides those
			// meshes for the other choices.
			gunship22.GetComponent<MeshRenderer>().enabled=true;
			gunsship2.GetComponent<MeshRenderer>().enabled=true;
		} else if (PlayerPrefs.GetInt ("ship") == 3) {
			ships [1].GetComponent<MeshRenderer>().enabled = false;
			ships [0].GetComponent<MeshRenderer>().enabled = false;
			ships [2].GetComponent<MeshRenderer>().enabled = false;
			ships [3].GetComponent<MeshRenderer>().enabled = true;
			gunsship3.GetComponent<MeshRenderer>().enabled=true;
			gunsship33.GetComponent<MeshRenderer>().enabled=true;
		}
		// Cleared here because these statics keep their values from the previous scene.
		totalNumberOfKillsInThisRound = 0;
		Taskcompletepopup = false;
		taskcomplete = false;
		destroy = false;
		couroutinebool = false;
		shipHealth = 100f;
		sailHealth = 100f;
		// Arms the one-shot guards so each stop and popup can fire in this scene.
		tempcouroutinebool = true;
		pauseMenu.SetActive (false);
		tempfortaskcompletepopup = true;
	
		
		PauseMenuObjectivetext.text = "kill "+totalNumberOfKillsRequiredForMission.ToString()+" Ship";
		objectiveCompleteDisomplete.text = "kill "+totalNumberOfKillsRequiredForMission.ToString()+" Ship";
		mainObjectivetext.text="Destroy "+totalNumberOfKillsRequiredForMission+" Ship";
		// The shown reward is 150 coins per required kill, the same rate Update pays, so 4 kills
		// shows 600.
		PauseMenurewardYext.text = (totalNumberOfKillsRequiredForMission*150).ToString();
		Maincanvas.enabled = true;
		GameFinish.enabled = false;
		// Matches the 100 starting health, so the first drop of any size redraws the bars.
		lastsailhealth = 100f;
		lastshiphealth = 100f;
		ShipsTowersKilled.text = "0/"+totalNumberOfKillsRequiredForMission.ToString();
		TotalTimeForMission = totaltimeformissioncorrected;
		TimeRemaining.text = TotalTimeForMission.ToString ();
		// Started by name so that StopCoroutine("descreseNos") in Update can stop it.
		StartCoroutine ("descreseNos");

	}
	/// <summary>
	/// Builds a default AdRequest and starts loading a fresh InterstitialAd into the interstitial
	/// field. Loading is asynchronous, so IsLoaded can still be false when a button handler checks
	/// it.
	/// </summary>
	public void RequestAd()
	{
		interstitial = new InterstitialAd(InterstitialID);
		AdRequest request = new AdRequest.Builder().Build();
				interstitial.LoadAd(request);
		Debug.Log ("called here");
	}
	/// <summary>
	/// Hides both canvases and restores timeScale to 1 before loading, because timeScale carries
	/// over into the next scene and a paused game would otherwise load frozen. It then sends start
	/// to the LoadLevelOnClick component on loadingobject1.
	/// </summary>
	public void restart()
	{
		Maincanvas.enabled = false;
		GameFinish.enabled = false;
		Time.timeScale = 1f;
		loadingobject1.GetComponent("LoadLevelOnClick").SendMessage("start");
		audios [1].Play ();
		// A new ad is requested only after one has been shown. If none has loaded yet, nothing new
		// is requested here.
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			RequestAd ();
		}
	
	}
	/// <summary>
	/// Runs the same steps as restart, but through loadingobject.
	/// </summary>
	public void lobby()
	{
		Maincanvas.enabled = false;
		GameFinish.enabled = false;
		
		Time.timeScale = 1f;
		
		loadingobject.GetComponent("LoadLevelOnClick").SendMessage("start");
		audios [1].Play ();
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			RequestAd ();
		}
	}
	/// <summary>
	/// Identical to lobby in every step, including the target object.
	/// </summary>
	public void nextlevel()
	{

		Maincanvas.enabled = false;
		GameFinish.enabled = false;
	
		Time.timeScale = 1f;
	
		loadingobject.GetComponent("LoadLevelOnClick").SendMessage("start");
		audios [1].Play ();

		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			RequestAd ();
		}

	}
	/// <summary>
	/// Setting timeScale to 0 also freezes descreseNos, because WaitForSeconds counts scaled time.
	/// The mission clock therefore stops while the menu is open.
	/// </summary>
	public void  pause()
	{
		pauseMenu.SetActive (true);
		Time.timeScale = 0f;
		audios [1].Play ();
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			RequestAd ();
		}
	}
	/// <summary>
	/// Restoring timeScale to 1 lets the pending wait in descreseNos finish, and the countdown
	/// carries on from where it stopped.
	/// </summary>
	public void  resume()
	{
		audios [1].Play ();
		Time.timeScale = 1f;
		pauseMenu.SetActive (false);
	}
	/// <summary>
	/// Each tick waits one scaled second, subtracts one, updates the label and, while at least 1
	/// second remains, starts a fresh copy of itself by name. Because every tick is a new coroutine
	/// started by name, StopCoroutine("descreseNos") stops whichever tick is pending. Starting from
	/// 60, the warning fires after 40 ticks and the chain ends when the value reaches 0.
	/// </summary>
	IEnumerator descreseNos()
	{
		yield return new WaitForSeconds(1f);
		TotalTimeForMission--;
		// The exact comparison is reached when the starting value is a whole number, since each
		// tick subtracts exactly 1.
		if (TotalTimeForMission == 20f) {
			TimeRemaining.color = Color.red;
			audios [2].Play ();
		}
		TimeRemaining.text = TotalTimeForMission.ToString ();
		if (TotalTimeForMission >= 1f) {
			StartCoroutine ("descreseNos");
		}

	}
	/// <summary>
	/// Runs a fixed sequence each frame: kill label, objective popup, timer stop, destroy result,
	/// time-up, task completion, then the two health bars. Each end-of-round block clears its own
	/// flag or guard so that it runs once.
	/// </summary>
	void Update () {
		ShipsTowersKilled.text = totalNumberOfKillsInThisRound.ToString () + "/" + totalNumberOfKillsRequiredForMission.ToString ();

		// The popup does not end the round. Only the countdown and the warning sound stop.
		if (Taskcompletepopup==true &&tempfortaskcompletepopup==true) {
			StopCoroutine ("descreseNos");
			PopupObjective.SetActive (true);
			tempfortaskcompletepopup = false;
			audios [2].Stop ();
		}
		if (couroutinebool == true && tempcouroutinebool == true) {
			tempcouroutinebool = false;
			StopCoroutine ("descreseNos");
			audios [2].Stop ();
		}
		// Reaching the kill target counts as a win here. Both outcomes bank 150 coins per kill.
		if (destroy == true && taskcomplete == false) {
			audios [2].Stop ();
			if (totalNumberOfKillsInThisRound >= totalNumberOfKillsRequiredForMission) {
				MatchWinLooseDilogue.sprite = MatchWinLooseDilogueSprite [0];
				ObjectiveComplete.sprite = ObjectiveCompleteSprites [0];


			} else {
				MatchWinLooseDilogue.sprite = MatchWinLooseDilogueSprite [1];
				ObjectiveComplete.sprite = ObjectiveCompleteSprites [1];


			}
			// Coins are added to the saved total in PlayerPrefs, so the award persists beyond this
			// scene. For example, 2 kills add 300.
			CoinsEarnedText.text = (150 * totalNumberOfKillsInThisRound).ToString ();
			PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") + (150 * totalNumberOfKillsInThisRound)));
			for (int i = 0; i < coinstext.Length; i++) {
				coinstext [i].text = PlayerPrefs.GetInt ("coins").ToString ();
			}
			Maincanvas.enabled = false;
			GameFinish.enabled = true;
			// Clearing destroy makes this block run once each time the flag is set.
			destroy = false;
		}
		// Runs only when neither result flag is set. The guard inside keeps it to one run, even
		// though the time stays at or below zero.
		if (TotalTimeForMission <= 0f && taskcomplete == false && destroy == false) {
			if (timeupnothandled == true) {
				audios [2].Stop ();
				// Disables the controller on every object tagged enemy and on the one object that
				// FindGameObjectWithTag returns for player, which halts play while the popup
				// shows.
				GameObject[] shiptodestroy = GameObject.FindGameObjectsWithTag ("enemy");
				for (int i = 0; i < shiptodestroy.Length; i++) {
					shiptodestroy [i].GetComponent<ShipControllerenemy> ().enabled = false;
				}
				GameObject.FindGameObjectWithTag ("player").GetComponent<ShipController> ().enabled = false;
				// Time-up always uses the loss sprites, but it still pays 150 coins per kill.
				MatchWinLooseDilogue.sprite = MatchWinLooseDilogueSprite [1];
				ObjectiveComplete.sprite = ObjectiveCompleteSprites [1];
				CoinsEarnedText.text = (150 * totalNumberOfKillsInThisRound).ToString ();
				PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") + (150 * totalNumberOfKillsInThisRound)));
				for (int i = 0; i < coinstext.Length; i++) {
					coinstext [i].text = PlayerPrefs.GetInt ("coins").ToString ();
				}
				timeupnothandled = false;
				// The finish canvas appears after the coroutine's five-second wait, not in this
				// frame.
				StartCoroutine (timeup ());
			
			}
		}
		// A frame with both destroy and taskcomplete set runs neither result block.
		if (taskcomplete == true && destroy == false) {
			audios [2].Stop ();
			// Both keys read 0 when they have never been saved, which selects group 0 on a first
			// run.
			int levelunlock = PlayerPrefs.GetInt ("levelunlock");
			int missions = PlayerPrefs.GetInt ("missions");
			Debug.Log ("levelunlock is "+levelunlock);

			// The branch is chosen by the mission group ("missions" and missionnumber must match)
			// and the required kill count; in groups 1 and 2 the fourth and fifth levels both need
			// 5 kills and differ only in their ship count (2 and 3). In group 0, a level needing 5
			// kills also moves "missions" to 1, which opens group 1, and group 1's fifth level moves
			// it to 2.
			if (totalNumberOfKillsRequiredForMission == 1 && missions == 0 && missionnumber == 0) {
				// Each branch only raises levelunlock, so replaying an earlier level never lowers
				// saved progress.
				if (levelunlock < 1) {
					PlayerPrefs.SetInt ("levelunlock", 1);
				}
			} else if (totalNumberOfKillsRequiredForMission == 2 && missions == 0 && missionnumber == 0) {
				if (levelunlock < 2) {
					PlayerPrefs.SetInt ("levelunlock", 2);
				}
			} else if (totalNumberOfKillsRequiredForMission == 3 && missions == 0 && missionnumber == 0) {
				if (levelunlock < 3) {
					PlayerPrefs.SetInt ("levelunlock", 3);
				}
			} else if (totalNumberOfKillsRequiredForMission == 4 && missions == 0 && missionnumber == 0) {
				if (levelunlock < 4) {
					PlayerPrefs.SetInt ("levelunlock", 4);
				}
			} else if (totalNumberOfKillsRequiredForMission == 5 && missions == 0 && missionnumber == 0) {
				if (levelunlock < 5) {
					PlayerPrefs.SetInt ("levelunlock", 5);
					// missions advances only inside the guard, so it moves to 1 the first time
					// this level is won.
					PlayerPrefs.SetInt ("missions", 1);
				}
			}
					else if (totalNumberOfKillsRequiredForMission == 2 && missions == 1 && missionnumber == 1) {
					if (levelunlock < 6) {
						PlayerPrefs.SetInt ("levelunlock", 6);
					}
				} else if (totalNumberOfKillsRequiredForMission == 3 && missions == 1 && missionnumber == 1) {
					if (levelunlock < 7) {
						PlayerPrefs.SetInt ("levelunlock", 7);
					}
				} else if (totalNumberOfKillsRequiredForMission == 4 && missions == 1 && missionnumber == 1) {
					if (levelunlock < 8) {
						PlayerPrefs.SetInt ("levelunlock", 8);
					}
				} else if (totalNumberOfKillsRequiredForMission == 5 && missions == 1 && missionnumber == 1 && NUMBEROFSHIPSCONTROLLER.numbers == 2) {
					if (levelunlock < 9) {
						PlayerPrefs.SetInt ("levelunlock", 9);
					}
				}		else if (totalNumberOfKillsRequiredForMission == 5 && missions == 1 && missionnumber == 1) {
					if (levelunlock < 10) {
						PlayerPrefs.SetInt ("levelunlock", 10);
						PlayerPrefs.SetInt ("missions", 2);
					}
				}
			 else if (totalNumberOfKillsRequiredForMission == 2 && missions == 2 && missionnumber == 2) {
					if (levelunlock < 11) {
						PlayerPrefs.SetInt ("levelunlock", 11);
					}
				} else if (totalNumberOfKillsRequiredForMission == 3 && missions == 2 && missionnumber == 2) {
					if (levelunlock < 12) {
						PlayerPrefs.SetInt ("levelunlock", 12);
					}
				} else if (totalNumberOfKillsRequiredForMission == 4 && missions == 2 && missionnumber == 2) {
					if (levelunlock < 13) {
						PlayerPrefs.SetInt ("levelunlock", 13);
					}
				} else if (totalNumberOfKillsRequiredForMission == 5 && missions == 2 && missionnumber == 2 && NUMBEROFSHIPSCONTROLLER.numbers == 2) {
					if (levelunlock < 14) {
						PlayerPrefs.SetInt ("levelunlock", 14);
					}
				} else if (totalNumberOfKillsRequiredForMission == 5 && missions == 2 && missionnumber == 2) {
				if (levelunlock < 15) {
					PlayerPrefs.SetInt ("levelunlock", 15);
				}
			}
			
			// The win screen and the coin award follow even when no unlock branch matched.
			MatchWinLooseDilogue.sprite = MatchWinLooseDilogueSprite [0];
			ObjectiveComplete.sprite = ObjectiveCompleteSprites [0];
			CoinsEarnedText.text = (150 * totalNumberOfKillsInThisRound).ToString ();
			PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") + (150 * totalNumberOfKillsInThisRound)));
			for (int i = 0; i < coinstext.Length; i++) {
				coinstext [i].text = PlayerPrefs.GetInt ("coins").ToString ();
			}
			Maincanvas.enabled = false;
			GameFinish.enabled = true;
			taskcomplete = false;
		}
		// Redraws only when health has dropped since the last redraw, so a frame without damage
		// costs nothing. The bar has 30 segments, indices 0 to 29, each about 3.3 health points.
		// Segments are dimmed from the top down, so 85 health dims indices 29 to 26. Health
		// exactly on a bound such as 60.4f matches no branch and leaves the bar unchanged until the
		// next drop.
		if (shipHealth < lastshiphealth && destroy == false) {
			// Recorded before the range test, so a value that matches no range is still treated as
			// drawn.
			lastshiphealth = shipHealth;
			// Segments are only ever dimmed and nothing here restores one. For example, 95 health
			// dims index 29 alone and leaves 29 segments lit.
			if (shipHealth < 96.7f && shipHealth > 93.4) {
				for (int i = 29; i > 28; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 93.4f && shipHealth > 90.1) {
				for (int i = 29; i > 27; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 90.1f && shipHealth > 86.8) {
				for (int i = 29; i > 26; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 86.8f && shipHealth > 83.5) {
				for (int i = 29; i > 25; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 83.5f && shipHealth > 80.2) {
				for (int i = 29; i > 24; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 80.2f && shipHealth > 76.9) {
				for (int i = 29; i > 23; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 76.9f && shipHealth > 73.6) {
				for (int i = 29; i > 22; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 73.6f && shipHealth > 70.3) {
				for (int i = 29; i > 21; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth > 67f && shipHealth < 70.3) {
				for (int i = 29; i > 20; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 67f && shipHealth > 63.7) {
				for (int i = 29; i > 19; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 63.7f && shipHealth > 60.4f) {
				for (int i = 29; i > 18; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 60.4f && shipHealth > 57.1f) {
				for (int i = 29; i > 17; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 57.1f && shipHealth > 53.8f) {
				for (int i = 29; i > 16; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 53.8f && shipHealth > 50.5f) {
				for (int i = 29; i > 15; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 50.5f && shipHealth > 47.2f) {
				for (int i = 29; i > 14; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 47.2f && shipHealth > 43.9f) {
				for (int i = 29; i > 13; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 43.9f && shipHealth > 40.6f) {
				for (int i = 29; i > 12; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 40.6f && shipHealth > 37.3) {
				for (int i = 29; i > 11; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 37.3f && shipHealth > 34f) {
				for (int i = 29; i > 10; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 34f && shipHealth > 30.7f) {
				for (int i = 29; i > 9; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 30.7f && shipHealth > 27.4f) {
				for (int i = 29; i > 8; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 27.4f && shipHealth > 24.1f) {
				for (int i = 29; i > 7; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 24.1f && shipHealth > 20.8) {
				for (int i = 29; i > 6; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 20.8f && shipHealth > 17.5f) {
				for (int i = 29; i > 5; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 17.5f && shipHealth > 14.2f) {
				for (int i = 29; i > 4; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 14.2f && shipHealth > 10.4f) {
				for (int i = 29; i > 3; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 10.4f && shipHealth > 7.6f) {
				for (int i = 29; i > 2; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 7.6f && shipHealth > 4.3f) {
				for (int i = 29; i > 1; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth < 4.3f && shipHealth > 0f) {
				for (int i = 29; i > 0; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (shipHealth <= 0f) {
				for (int i = 29; i >= 0; i--) {
					shiphealthImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			}
		}
		// Same 30-segment scheme as the ship bar, over sailhealthsImages.
		if (sailHealth < lastsailhealth && destroy == false) {
			lastsailhealth = sailHealth;
			if (sailHealth < 96.7f && sailHealth > 93.4) {
				for (int i = 29; i > 28; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 93.4f && sailHealth > 90.1) {
				for (int i = 29; i > 27; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 90.1f && sailHealth > 86.8) {
				for (int i = 29; i > 26; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 86.8f && sailHealth > 83.5) {
				for (int i = 29; i > 25; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 83.5f && sailHealth > 80.2) {
				for (int i = 29; i > 24; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 80.2f && sailHealth > 76.9) {
				for (int i = 29; i > 23; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 76.9f && sailHealth > 73.6) {
				for (int i = 29; i > 22; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 73.6f && sailHealth > 70.3) {
				for (int i = 29; i > 21; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth > 67f && sailHealth < 70.3) {
				for (int i = 29; i > 20; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 67f && sailHealth > 63.7) {
				for (int i = 29; i > 19; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 63.7f && sailHealth > 60.4f) {
				for (int i = 29; i > 18; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 60.4f && sailHealth > 57.1f) {
				for (int i = 29; i > 17; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 57.1f && sailHealth > 53.8f) {
				for (int i = 29; i > 16; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 53.8f && sailHealth > 50.5f) {
				for (int i = 29; i > 15; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 50.5f && sailHealth > 47.2f) {
				for (int i = 29; i > 14; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 47.2f && sailHealth > 43.9f) {
				for (int i = 29; i > 13; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 43.9f && sailHealth > 40.6f) {
				for (int i = 29; i > 12; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 40.6f && sailHealth > 37.3) {
				for (int i = 29; i > 11; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 37.3f && sailHealth > 34f) {
				for (int i = 29; i > 10; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 34f && sailHealth > 30.7f) {
				for (int i = 29; i > 9; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 30.7f && sailHealth > 27.4f) {
				for (int i = 29; i > 8; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 27.4f && sailHealth > 24.1f) {
				for (int i = 29; i > 7; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 24.1f && sailHealth > 20.8) {
				for (int i = 29; i > 6; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 20.8f && sailHealth > 17.5f) {
				for (int i = 29; i > 5; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 17.5f && sailHealth > 14.2f) {
				for (int i = 29; i > 4; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 14.2f && sailHealth > 10.4f) {
				for (int i = 29; i > 3; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 10.4f && sailHealth > 7.6f) {
				for (int i = 29; i > 2; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 7.6f && sailHealth > 4.3f) {
				for (int i = 29; i > 1; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth < 4.3f && sailHealth > 0f) {
				for (int i = 29; i > 0; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			} else if (sailHealth <= 0f) {
				for (int i = 29; i >= 0; i--) {
					sailhealthsImages [i].color = new Color (0f, 0f, 0f, 0.114f);
				}
			}
		}


	}
	/// <summary>
	/// Shows the time-up popup, stops the warning, waits five scaled seconds, then swaps to the
	/// finish canvas and clears destroy. Pausing during the wait delays the finish canvas, because
	/// the wait uses scaled time.
	/// </summary>
	IEnumerator timeup()
	{
		PopupTimeup.SetActive (true);
		audios [2].Stop ();
		yield return new WaitForSeconds (5f);
		Maincanvas.enabled = false;
		GameFinish.enabled = true;
		destroy = false;
	}
}
