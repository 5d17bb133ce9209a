/*
 * Runs a game's main menu. Start copies saved state from PlayerPrefs into the UI: coins, cannon
 * upgrade level, ship purchases, mission and level unlocks, and audio volumes. Button handlers
 * then switch which of eight canvases is enabled, spend the "coins" pref on ships and cannon
 * upgrades, or set static fields on uimanager and NUMBEROFSHIPSCONTROLLER and then message a
 * loader object to start a level. Update slides a four-ship carousel and refreshes the countdown
 * for a coin reward that is tied to an interstitial ad. PlayerPrefs is the shared store, and
 * handlers read it back on each use rather than keeping their own copy.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;
public class uimanagerMainmenu : MonoBehaviour {
	string InterstitialID;
	/// <summary>
	/// Replaced by a new instance on every RequestAd call; addcoinsbuywatchingadd checks IsLoaded
	/// before showing it.
	/// </summary>
	private InterstitialAd interstitial;
    /// <summary>
    /// Needs at least eight entries. Each screen handler enables one index and disables the other
    /// seven: 0 is the screen the back handlers return to, 1 is opened by startbattle, 2, 6 and 7
    /// by the three MissionSelect handlers, 3 by workshop, 4 by setting, and 5 by store.
    /// </summary>
    public Canvas[] TotalCanvases;
    /// <summary>
    /// Both loader objects are reached only through a component named LoadLevelOnClick, which
    /// receives a "start" message; this one starts the mission levels and loadingcomponent1 starts
    /// the tutorial.
    /// </summary>
    public GameObject loadingcomponent;
    public GameObject loadingcomponent1;
    /// <summary>
    /// Filled from this GameObject's own AudioSource components and needs at least three. Index 0
    /// follows the music slider; indexes 1 and 2 follow the sound slider. Index 1 is the click
    /// played by nearly every handler, and index 2 plays when a carousel slide ends.
    /// </summary>
    AudioSource[] audios;
    /// <summary>
    /// Index 0 is the music slider and index 1 the sound slider; their values are saved as the
    /// "music" and "sound" prefs.
    /// </summary>
    public Slider[] MusicSoundSliders;
    /// <summary>
    /// Every label shows the same "coins" pref and is rewritten after each change to coins.
    /// </summary>
    public Text[] CoinsText;
	/// <summary>
	/// Needs at least 15 entries, because Start indexes up to 14; child 2 of a button is activated
	/// when that button is locked.
	/// </summary>
	public Button[] MissionLevelButtons;
	/// <summary>
	/// Three mission buttons; child 0 is activated on each locked one.
	/// </summary>
	public Button[] MissionButtons;
	public Camera maincamera;
	/// <summary>
	/// Four ships, indexed 0 to 3 by shipindex.
	/// </summary>
	public GameObject[] ships;
	/// <summary>
	/// Starts at the int default of 0, and only Update changes it, when a slide finishes.
	/// </summary>
	int shipindex;
	/// <summary>
	/// nextship sets moveship and previousship sets moveshipprevious; Update runs a slide only
	/// while its own flag is set and the other is clear.
	/// </summary>
	bool moveship;
	bool moveshipprevious;
	public Text shippricetext;
	public Text canonupgradetext;
	public Text buycannontext;
	public Sprite[] buycannonsprites;
	public Image[] buycannonlevels;
	public GameObject Buybutton;
	public GameObject selectbutton;
	/// <summary>
	/// Time of the last ad reward. It is saved under "sysString" as a DateTime.ToBinary long
	/// written as a string.
	/// </summary>
	private System.DateTime oldDate;
	private System.DateTime currentDate;
	/// <summary>
	/// Ad reward cooldown is three minutes; the countdown is shown only while time remains.
	/// </summary>
	private TimeSpan rewardcooldown = new TimeSpan(0, 3, 0);
	private TimeSpan difference;
	/// <summary>
	/// Panel whose Animator bool "out" is set to show either "NO INTERNET" or the "WAIT ... FOR
	/// MORE" countdown.
	/// </summary>
	public GameObject outoftime;
	public Text outoftimetext;
	/// <summary>
	/// While true, Update recomputes the countdown text every frame; addcoinsbuywatchingadd sets it
	/// and earntimeback clears it.
	/// </summary>
	bool showingwait;
	/// <summary>
	/// Ship purchases show outofcash1 when coins are short; cannon upgrades show outofcash2.
	/// </summary>
	public GameObject outofcash1;
	public GameObject outofcash2;


	// Use this for initialization
	void Start () {
		// Starts loading an ad at once, so one can be ready by the time the reward button is
		// pressed.
		RequestAd ();
		currentDate = System.DateTime.Now;
		// Reads back the value that addcoinsbuywatchingadd saves after each reward.
		oldDate = DateTime.FromBinary (Convert.ToInt64(PlayerPrefs.GetString("sysString")));

		// difference is the time since the last ad reward; addcoinsbuywatchingadd and Update
		// compare it against rewardcooldown.
		difference = currentDate.Subtract (oldDate);
		// Keeps the screen awake while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// cannonpower is 0, 1 or 2. The text shows the price of the next level, and the level
		// image for the current level gets sprite 0 while the others get sprite 1. For example, a
		// saved value of 1 gives "1700" with image 1 set to sprite 0. Any other value leaves these
		// widgets as the scene set them.
		if(PlayerPrefs.GetInt("cannonpower") == 0)
		{
			buycannontext.text =  1500.ToString();
			buycannonlevels[0].sprite = buycannonsprites[0];
			buycannonlevels[1].sprite = buycannonsprites[1];
			buycannonlevels[2].sprite = buycannonsprites[1];
		} else if(PlayerPrefs.GetInt("cannonpower") == 1)
		{
			buycannontext.text =  1700.ToString();
			buycannonlevels[0].sprite = buycannonsprites[1];
			buycannonlevels[1].sprite = buycannonsprites[0];
			buycannonlevels[2].sprite = buycannonsprites[1];
		}else if(PlayerPrefs.GetInt("cannonpower") == 2)
		{
			buycannontext.text = "MAX";
			buycannonlevels[0].sprite = buycannonsprites[1];
			buycannonlevels[1].sprite = buycannonsprites[1];
			buycannonlevels[2].sprite = buycannonsprites[0];
		}

		// ship1 is the purchase flag for ships[0], the ship shown first because shipindex starts
		// at 0; 2000 matches its price in buyship.
		if(PlayerPrefs.GetInt ("ship1") == 1) {
			shippricetext.text = "BOUGHT";
			Buybutton.SetActive (false);
			selectbutton.SetActive (true);
		} else {
			shippricetext.text = 2000.ToString ();
		}

		canonupgradetext.text = 5000.ToString ();
		// ~(1 << 9) clears only bit 9, so the camera draws every layer except layer 9. store
		// switches to hiding layer 10 instead, and storeback and selectship restore this mask.
		maincamera.cullingMask = ~(1 << 9);
		int i;
		// An unset "coins" pref reads as 0.
		for(i=0;i<CoinsText.Length;i++)
		{
			CoinsText[i].text = PlayerPrefs.GetInt("coins").ToString();
		}
		// 0 unlocks only the first mission and 1 unlocks the first two; any other value unlocks
		// all three. Buttons are only ever locked here, never unlocked, so the unlocked state
		// depends on how the scene set them.
		int missions = PlayerPrefs.GetInt ("missions");
		if(missions==0)
		{
			MissionButtons[0].interactable = true;
			MissionButtons[1].interactable = false;
			MissionButtons[2].interactable = false;
			MissionButtons[1].gameObject.transform.GetChild(0).gameObject.SetActive(true);
			MissionButtons[2].gameObject.transform.GetChild(0).gameObject.SetActive(true);


		} else if(missions==1)
		{
			MissionButtons[0].interactable = true;
			MissionButtons[1].interactable = true;
			MissionButtons[2].interactable = false;
			MissionButtons[2].gameObject.transform.GetChild(0).gameObject.SetActive(true);

		}else
		{
			MissionButtons[0].interactable = true;
			MissionButtons[1].interactable = true;
			MissionButtons[2].interactable = true;
		}
		int levelunlock = PlayerPrefs.GetInt ("levelunlock");
		// Locks every level index above levelunlock, counting down from 14. For example,
		// levelunlock 4 locks indexes 14 to 5 and leaves 0 to 4 as the scene set them; the unset
		// default of 0 locks 1 to 14; 14 or more locks none.
		for(i = 14;i>levelunlock;i--)
		{
			
					MissionLevelButtons[i].interactable = false;
					MissionLevelButtons[i].gameObject.transform.GetChild(2).gameObject.SetActive(true);
		}
// GetComponents returns the sources in the order they sit on the GameObject, which fixes what
// indexes 0, 1 and 2 refer to.
audios = gameObject.GetComponents<AudioSource>();
		// On the first run there are no saved volumes, so this writes 1.0 for both and sets
		// "firstplay" so later runs take the saved branch.
		if(PlayerPrefs.GetInt("firstplay") == 1)
		{
			audios[0].volume = PlayerPrefs.GetFloat("music");
			audios[1].volume = PlayerPrefs.GetFloat("sound");
			audios[2].volume = PlayerPrefs.GetFloat("sound");
			MusicSoundSliders[0].value = PlayerPrefs.GetFloat("music");
			MusicSoundSliders[1].value = PlayerPrefs.GetFloat("sound");
		}else {
			PlayerPrefs.SetInt("firstplay",1);
			PlayerPrefs.SetFloat("music",1.0f);
			PlayerPrefs.SetFloat("sound",1.0f);
			audios[0].volume = 1.0f;
			audios[1].volume = 1.0f;
			audios[2].volume = 1.0f;
			MusicSoundSliders[0].value = 1.0f;
			MusicSoundSliders[1].value = 1.0f;
		}
        // Opens on canvas 0 with every other canvas hidden.
        TotalCanvases[0].enabled = true;
        TotalCanvases[1].enabled = false;
        TotalCanvases[2].enabled = false;
        TotalCanvases[3].enabled = false;
        TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases [6].enabled = false;
		TotalCanvases[7].enabled = false;



	}
	/// <summary>
	/// Builds a new interstitial and starts it loading. It is called from Start and again after
	/// every reward attempt that finds the cooldown over, whether or not an ad was shown, so a
	/// fresh ad is pending for the next press.
	/// </summary>
	public void RequestAd()
	{
		interstitial  = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();
			// Load the interstitial with the request.
			interstitial.LoadAd(request);
		Debug.Log ("called here");

	}
	/// <summary>
	/// Only requests the slide; Update moves the ships. At the last ship (index 3) the buttons are
	/// left alone, and Update just clears the flag and stops the click. Otherwise Buy is shown
	/// until the slide ends, when Update shows the bought state of the new ship.
	/// </summary>
	public void nextship()
	{
		moveship = true;
			audios[1].Play();
		if(shipindex != 3)
		{
			Buybutton.SetActive(true);
			selectbutton.SetActive(false);
		}
	}
	/// <summary>
	/// Mirror of nextship. At index 0 there is no earlier ship, so Update clears the flag without
	/// moving anything.
	/// </summary>
	public void previousship()
	{
		moveshipprevious = true;
			audios[1].Play();
		if(shipindex != 0)
		{
			Buybutton.SetActive(true);
			selectbutton.SetActive(false);
		}
	}
	/// <summary>
	/// Gives 50 coins once at least rewardcooldown has passed since oldDate. The reward time is
	/// saved and the coins are added before interstitial.Show is called, so the grant does not wait
	/// on the ad. If no ad is loaded, a new one is requested, "NO INTERNET" is shown and the
	/// cooldown is left unchanged. Inside the cooldown, the wait panel is shown and Update keeps
	/// its countdown current.
	/// </summary>
	public void addcoinsbuywatchingadd()
	{
		
		currentDate = System.DateTime.Now;
		
		difference = currentDate.Subtract (oldDate);
		if(difference >= rewardcooldown)
		{
			Debug.Log("called here as");
			if(interstitial.IsLoaded())
			{
			// Saves the new reward time first, then reads it back into oldDate, so the in-memory
			// value matches the saved one exactly.
			PlayerPrefs.SetString ("sysString", System.DateTime.Now.ToBinary().ToString());
			oldDate = DateTime.FromBinary (Convert.ToInt64(PlayerPrefs.GetString("sysString")));
				PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")+50);
		int i;
		for(i=0;i<CoinsText.Length;i++)
		{
			CoinsText[i].text = PlayerPrefs.GetInt("coins").ToString();
		}	
				interstitial.Show();
				RequestAd();
			}else
			{
				RequestAd();
				//no internet banner\
				outoftimetext.text = "NO INTERNET";
			outoftime.GetComponent<Animator>().SetBool("out",true);
			}
		}else 
		{
			// stnd by banner
		showingwait = true;
			// The remaining time is formatted as hh:mm:ss by taking the first 8 characters of
			// TimeSpan.ToString. For example, with 1:15 elapsed, 3:00 − 1:15 prints as "00:01:45…"
			// and the text becomes "WAIT 00:01:45 FOR MORE".
			if((rewardcooldown - difference)>TimeSpan.Zero)
			{
				outoftimetext.text = "WAIT "+(rewardcooldown - difference).ToString().Substring(0,8)+" FOR MORE";
			}
			outoftime.GetComponent<Animator>().SetBool("out",true);
		}
	}
	/// <summary>
	/// Deactivates the whole panel, which also stops Update from refreshing the countdown.
	/// </summary>
	public void earntimeback()
	{
		outoftime.SetActive (false);
		showingwait = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Once the remaining time reaches zero the text stops changing and keeps its last value
		// until earntimeback clears showingwait.
		if(showingwait)
		{
			currentDate = System.DateTime.Now;
			
			difference = currentDate.Subtract (oldDate);
			if((rewardcooldown - difference)>TimeSpan.Zero)
			{
				outoftimetext.text = "WAIT "+(rewardcooldown - difference).ToString().Substring(0,8)+" FOR MORE";
			}

		}
		// Ship carousel: shipindex (0 to 3) is the ship on show. Next moves the current ship
		// to x -33.6 and brings the following ship to x 0.26, at 1 unit per frame. Previous moves
		// the current ship out to x 30.1 instead. MoveTowards lands exactly on the target, so the
		// equality checks end the slide.
		if(shipindex == 0 && moveship && !moveshipprevious)
		{
		// Both ships move at 1 unit per frame, so the pace depends on frame rate. The outgoing
		// ship covers 0.26 to −33.6, which is 33.86 units, in 34 frames.
		ships[0].transform.position = Vector3.MoveTowards(ships[0].transform.position, new Vector3(-33.6f,1,-26), 1);
		ships[1].transform.position = Vector3.MoveTowards(ships[1].transform.position, new Vector3(0.26f,1,-26), 1);
		if(ships[0].transform.position == new Vector3(-33.6f,1,-26) && ships[1].transform.position == new Vector3(0.26f,1,-26))
		{
					audios[2].Play();
			moveship = false;
			shipindex = 1;
			// ship2 is the purchase flag for ships[1]; 3000 matches its price in buyship.
			if(PlayerPrefs.GetInt ("ship2") == 1) {
				shippricetext.text = "BOUGHT";
				Buybutton.SetActive (false);
				selectbutton.SetActive (true);
			} else {
				shippricetext.text = 3000.ToString ();
			}
		}
	}else if(shipindex == 1 && moveship && !moveshipprevious)
		{
			ships[1].transform.position = Vector3.MoveTowards(ships[1].transform.position, new Vector3(-33.6f,1,-26), 1);
			ships[2].transform.position = Vector3.MoveTowards(ships[2].transform.position, new Vector3(0.26f,1,-26), 1);
			if(ships[1].transform.position == new Vector3(-33.6f,1,-26) && ships[2].transform.position == new Vector3(0.26f,1,-26))
			{
					audios[2].Play();
				moveship = false;
				shipindex = 2;
				// ship3 is the purchase flag for ships[2]; 4000 matches its price in buyship.
				if(PlayerPrefs.GetInt ("ship3") == 1) {
					shippricetext.text = "BOUGHT";
					Buybutton.SetActive (false);
					selectbutton.SetActive (true);
				} else {
					shippricetext.text = 4000.ToString ();
				}
			}
		}else if(shipindex == 2 && moveship && !moveshipprevious)
		{
			ships[2].transform.position = Vector3.MoveTowards(ships[2].transform.position, new Vector3(-33.6f,1,-26), 1);
			ships[3].transform.position = Vector3.MoveTowards(ships[3].transform.position, new Vector3(0.26f,1,-26), 1);
			if(ships[2].transform.position == new Vector3(-33.6f,1,-26) && ships[3].transform.position == new Vector3(0.26f,1,-26))
			{
					audios[2].Play();
				moveship = false;
				shipindex = 3;
				// The last ship always shows as bought; buyship has no branch for index 3.
				shippricetext.text = "BOUGHT";
				Buybutton.SetActive (false);
				selectbutton.SetActive (true);
			}
		}else if(moveship)
		{
			audios[1].Stop();
			moveship = false;
		}
		if(shipindex == 2 && moveshipprevious && !moveship)
		{
			// The outgoing ship leaves to x 30.1, which is 29.84 units from 0.26, or 30 frames at
			// 1 unit per frame.
			ships[2].transform.position = Vector3.MoveTowards(ships[2].transform.position, new Vector3(30.1f,1,-26), 1);
			ships[1].transform.position = Vector3.MoveTowards(ships[1].transform.position, new Vector3(0.26f,1,-26), 1);
			if(ships[2].transform.position == new Vector3(30.1f,1,-26) && ships[1].transform.position == new Vector3(0.26f,1,-26))
			{
					audios[2].Play();
				moveshipprevious = false;
				shipindex = 1;
				if(PlayerPrefs.GetInt ("ship2") == 1) {
					shippricetext.text = "BOUGHT";
					selectbutton.SetActive (true);
					Buybutton.SetActive (false);
				} else {
					shippricetext.text = 3000.ToString ();
				}
			}
		}else if(shipindex == 1 && moveshipprevious && !moveship)
		{
			ships[1].transform.position = Vector3.MoveTowards(ships[1].transform.position, new Vector3(30.1f,1,-26), 1);
			ships[0].transform.position = Vector3.MoveTowards(ships[0].transform.position, new Vector3(0.26f,1,-26), 1);
			if(ships[1].transform.position == new Vector3(30.1f,1,-26) && ships[0].transform.position == new Vector3(0.26f,1,-26))
			{
					audios[2].Play();
				moveshipprevious = false;
				shipindex = 0;
				if(PlayerPrefs.GetInt ("ship1") == 1) {
					shippricetext.text = "BOUGHT";
					selectbutton.SetActive (true);
					Buybutton.SetActive (false);
				} else {
					shippricetext.text = 2000.ToString ();
				}
		
			}
		}else if(shipindex == 3 && moveshipprevious && !moveship)
		{
			ships[3].transform.position = Vector3.MoveTowards(ships[3].transform.position, new Vector3(30.1f,1,-26), 1);
			ships[2].transform.position = Vector3.MoveTowards(ships[2].transform.position, new Vector3(0.26f,1,-26), 1);
			if(ships[3].transform.position == new Vector3(30.1f,1,-26) && ships[2].transform.position == new Vector3(0.26f,1,-26))
			{
				audios[2].Play();
				moveshipprevious = false;
				shipindex = 2;
				if(PlayerPrefs.GetInt ("ship3") == 1) {
					shippricetext.text = "BOUGHT";
					selectbutton.SetActive (true);
					Buybutton.SetActive (false);
				} else {
					shippricetext.text = 4000.ToString ();
				}
			}
		}else if(moveshipprevious)
		{
			audios[1].Stop();
			moveshipprevious = false;
		}
	}
	/// <summary>
	/// The checks use &gt; price − 1, so exactly the price is enough. For example, 2000 coins buys
	/// ships[0] and leaves 0. shipindex does not change inside a branch, so at most one of the
	/// three ifs runs. The coin labels are refreshed whether or not anything was bought.
	/// </summary>
	public void buyship()
	{
		if(shipindex == 0)
		{
			if(PlayerPrefs.GetInt("coins")>1999)
			{
				PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-2000);
				PlayerPrefs.SetInt("ship1",1);
				shippricetext.text = "BOUGHT";
				selectbutton.SetActive (true);
				Buybutton.SetActive (false);

			} else {
				outofcash1.GetComponent<Animator>().SetBool("out",true);
			}
		}
		if(shipindex == 1)
		{
			if(PlayerPrefs.GetInt("coins")>2999)
			{
				PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-3000);
				PlayerPrefs.SetInt ("ship2", 1);
				shippricetext.text = "BOUGHT";
				selectbutton.SetActive (true);
				Buybutton.SetActive (false);

			} else {
				outofcash1.GetComponent<Animator>().SetBool("out",true);
			}
		}
		if(shipindex == 2)
		{
			if(PlayerPrefs.GetInt("coins")>3999)
			{
				PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-4000);
				PlayerPrefs.SetInt ("ship3",1);
				shippricetext.text = "BOUGHT";
				selectbutton.SetActive (true);
				Buybutton.SetActive (false);

			} else {
				outofcash1.GetComponent<Animator>().SetBool("out",true);
			}
		}
		for(int i=0;i<CoinsText.Length;i++)
		{
			CoinsText[i].text = PlayerPrefs.GetInt("coins").ToString();
		}
	}
	/// <summary>
	/// Saves which ship to use under "ship": indexes 0, 1 and 2 map to 1, 2 and 3, and index 3 maps
	/// to 0. Ownership isn't checked here. This script activates selectbutton only together with
	/// the "BOUGHT" state. It then returns to canvas 0 with the layer-9 mask, as storeback does.
	/// </summary>
	public void selectship()
	{
		if(shipindex == 0)
		{
			PlayerPrefs.SetInt ("ship", 1);
		} else if(shipindex == 1)
		{
			PlayerPrefs.SetInt ("ship", 2);
		} else if(shipindex == 2)
		{
			PlayerPrefs.SetInt ("ship", 3);
		}else if(shipindex == 3)
		{
			PlayerPrefs.SetInt ("ship", 0);
		}
		maincamera.cullingMask =  ~(1 << 9);
		TotalCanvases[0].enabled = true;
		TotalCanvases[1].enabled = false;
		TotalCanvases[2].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		audios[1].Play();
	}
	public void startbattle()
	{
		TotalCanvases[1].enabled = true;
		TotalCanvases[0].enabled = false;
		TotalCanvases[2].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		audios[1].Play();

	}
	public void workshop()
	{
		TotalCanvases[3].enabled = true;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[2].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		audios[1].Play();

	}
	public void store()
	{
		// The store hides layer 10 instead of layer 9, so each screen can draw a different set of
		// scene objects.
		maincamera.cullingMask =  ~(1 << 10);
		TotalCanvases[5].enabled = true;
		TotalCanvases[1].enabled = false;
		TotalCanvases[2].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		audios[1].Play();

	}
	public void setting()
	{
		TotalCanvases[4].enabled = true;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[2].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		audios[1].Play();

	}
	/// <summary>
	/// "start" is looked up by name through SendMessage, so it is the loader's own lowercase
	/// method, not Unity's Start.
	/// </summary>
	public void Tutorial()
	{
		loadingcomponent1.GetComponent("LoadLevelOnClick").SendMessage ("start");
	}
	/// <summary>
	/// Each startgame handler sets the same four static values and then messages the loader. Static
	/// fields are not destroyed with this menu object, which is how these values can reach a loaded
	/// level. Here: mission 0, 1 kill, numbers 0, time 60.
	/// </summary>
	public void startgame()
	{
		uimanager.missionnumber = 0;
		uimanager.totalNumberOfKillsRequiredForMission = 1;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 0;
		uimanager.totaltimeformissioncorrected = 60;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// Mission 0, 2 kills, numbers 0, time 60.
	/// </summary>
	public void startgame1()
	{
		uimanager.missionnumber = 0;
		uimanager.totalNumberOfKillsRequiredForMission =2;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 0;
		uimanager.totaltimeformissioncorrected = 60;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// Mission 0, 3 kills, numbers 1, time 75.
	/// </summary>
	public void startgame2()
	{
		uimanager.missionnumber = 0;
		uimanager.totalNumberOfKillsRequiredForMission =3;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 1;
		uimanager.totaltimeformissioncorrected = 75;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// Mission 0, 4 kills, numbers 2, time 90.
	/// </summary>
	public void startgame3()
	{
		uimanager.missionnumber = 0;
		uimanager.totalNumberOfKillsRequiredForMission = 4;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		uimanager.totaltimeformissioncorrected = 90;
		NUMBEROFSHIPSCONTROLLER.numbers = 2;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// Mission 0, 5 kills, numbers 2, time 99.
	/// </summary>
	public void startgame4()
	{
		uimanager.missionnumber = 0;
		uimanager.totalNumberOfKillsRequiredForMission = 5;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 2;
		uimanager.totaltimeformissioncorrected = 99;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// The M1 handlers set missionnumber 1. Here: 2 kills, numbers 0, time 60.
	/// </summary>
	public void startgame1M1()
	{
		uimanager.missionnumber = 1;
		uimanager.totalNumberOfKillsRequiredForMission =2;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 0;
		uimanager.totaltimeformissioncorrected = 60;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// Mission 1, 3 kills, numbers 1, time 75.
	/// </summary>
	public void startgame2M1()
	{
		uimanager.missionnumber = 1;
		uimanager.totalNumberOfKillsRequiredForMission =3;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 1;
		uimanager.totaltimeformissioncorrected = 75;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// Mission 1, 4 kills, numbers 2, time 80.
	/// </summary>
	public void startgame3M1()
	{
		uimanager.missionnumber = 1;
		uimanager.totalNumberOfKillsRequiredForMission = 4;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 2;
		uimanager.totaltimeformissioncorrected = 80;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// Mission 1, 5 kills, numbers 2, time 90.
	/// </summary>
	public void startgame4M1()
	{
		uimanager.missionnumber = 1;
		uimanager.totalNumberOfKillsRequiredForMission = 5;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 2;
		uimanager.totaltimeformissioncorrected = 90;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// Same kills and time as startgame4M1, but numbers is 3.
	/// </summary>
	public void startgame5M1()
	{
		uimanager.missionnumber = 1;
		uimanager.totalNumberOfKillsRequiredForMission = 5;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 3;
		uimanager.totaltimeformissioncorrected = 90;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// The M2 handlers set missionnumber 2. Here: 2 kills, numbers 0, time 60.
	/// </summary>
	public void startgame1M2()
	{
		uimanager.missionnumber = 2;
		uimanager.totalNumberOfKillsRequiredForMission =2;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 0;
		uimanager.totaltimeformissioncorrected = 60;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// Mission 2, 3 kills, numbers 1, time 70.
	/// </summary>
	public void startgame2M2()
	{
		uimanager.missionnumber = 2;
		uimanager.totalNumberOfKillsRequiredForMission =3;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 1;
		uimanager.totaltimeformissioncorrected = 70;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// Mission 2, 4 kills, numbers 2, time 80.
	/// </summary>
	public void startgame3M2()
	{
		uimanager.missionnumber = 2;
		uimanager.totalNumberOfKillsRequiredForMission = 4;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 2;
		uimanager.totaltimeformissioncorrected = 80;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// Mission 2, 5 kills, numbers 2, time 90.
	/// </summary>
	public void startgame4M2()
	{
		uimanager.missionnumber = 2;
		uimanager.totalNumberOfKillsRequiredForMission = 5;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 2;
		uimanager.totaltimeformissioncorrected = 90;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	/// <summary>
	/// Mission 2, 5 kills, numbers 3, time 80.
	/// </summary>
	public void startgame5M2()
	{
		uimanager.missionnumber = 2;
		uimanager.totalNumberOfKillsRequiredForMission = 5;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		NUMBEROFSHIPSCONTROLLER.numbers = 3;
		uimanager.totaltimeformissioncorrected = 80;
		loadingcomponent.GetComponent("LoadLevelOnClick").SendMessage ("start");
		audios[1].Play();
	}
	public void MissionSelectOne()
	{
		TotalCanvases[2].enabled = true;
		TotalCanvases[1].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		audios[1].Play();
	}
	public void MissionSelecttwo()
	{
		TotalCanvases[6].enabled = true;
		TotalCanvases[1].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[2].enabled = false;
		TotalCanvases[7].enabled = false;
		audios[1].Play();
	}
	public void MissionSelectthree()
	{
		TotalCanvases[7].enabled = true;
		TotalCanvases[1].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[2].enabled = false;
		audios[1].Play();
	}
	/// <summary>
	/// Returns to canvas 1, the screen that startbattle opens.
	/// </summary>
	public void backfromlevelselect()
	{
		TotalCanvases[1].enabled = true;
		TotalCanvases[2].enabled = false;
		TotalCanvases[0].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		audios[1].Play();		
	}
	public void backfrommissionselect()
	{
		TotalCanvases[0].enabled = true;
		TotalCanvases[2].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		audios[1].Play();
		
	}
	public void backfromworkshop()
	{
		TotalCanvases[0].enabled = true;
		TotalCanvases[2].enabled = false;
		TotalCanvases[1].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		audios[1].Play();
	}
	public void settingback()
	{
		TotalCanvases[4].enabled = false;
		TotalCanvases[0].enabled = true;
		TotalCanvases[1].enabled = false;
		TotalCanvases[2].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		audios[1].Play();
	}
	public void storeback()
	{
		maincamera.cullingMask =  ~(1 << 9);
		TotalCanvases[0].enabled = true;
		TotalCanvases[1].enabled = false;
		TotalCanvases[2].enabled = false;
		TotalCanvases[3].enabled = false;
		TotalCanvases[4].enabled = false;
		TotalCanvases[5].enabled = false;
		TotalCanvases[6].enabled = false;
		TotalCanvases[7].enabled = false;
		audios[1].Play();
	}
	/// <summary>
	/// Copies slider 0 to the music source and saves it as "music", which Start applies again on
	/// later runs.
	/// </summary>
	public void MusicOnOff()
	{
		audios[0].volume = MusicSoundSliders[0].value;
		PlayerPrefs.SetFloat("music",MusicSoundSliders[0].value);
	}
	/// <summary>
	/// One slider drives both effect sources, 1 and 2, and is saved as "sound".
	/// </summary>
	public void SoundOnOff()
	{
		audios[1].volume = MusicSoundSliders[1].value;
		audios[2].volume = MusicSoundSliders[1].value;
		PlayerPrefs.SetFloat("sound",MusicSoundSliders[1].value);
		
	}
	/// <summary>
	/// Upgrades cost 1500 from level 0 to 1 and 1700 from level 1 to 2; at level 2 nothing happens.
	/// For example, 1600 coins at level 1 fails the &gt; 1699 check and shows outofcash2. The coin
	/// labels are refreshed only after a successful purchase.
	/// </summary>
	public void buycanonstime()
	{
		if(PlayerPrefs.GetInt("cannonpower")==0)
		{
			if(PlayerPrefs.GetInt("coins")>1499)
			{
				PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-1500);
				int i;
		for(i=0;i<CoinsText.Length;i++)
		{
			CoinsText[i].text = PlayerPrefs.GetInt("coins").ToString();
		}	
				PlayerPrefs.SetInt("cannonpower",1);
				buycannontext.text = 1700.ToString();
				buycannonlevels[0].sprite = buycannonsprites[1];
				buycannonlevels[1].sprite = buycannonsprites[0];
				buycannonlevels[2].sprite = buycannonsprites[1];
			}else {
				outofcash2.GetComponent<Animator>().SetBool("out",true);
			}
		} else if(PlayerPrefs.GetInt("cannonpower")==1)
		{
			if(PlayerPrefs.GetInt("coins")>1699)
			{
				PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-1700);
				int i;
		for(i=0;i<CoinsText.Length;i++)
		{
			CoinsText[i].text = PlayerPrefs.GetInt("coins").ToString();
		}	
				PlayerPrefs.SetInt("cannonpower",2);
				buycannontext.text = "MAX";
				buycannonlevels[0].sprite = buycannonsprites[1];
				buycannonlevels[1].sprite = buycannonsprites[1];
				buycannonlevels[2].sprite = buycannonsprites[0];
			}else {
				outofcash2.GetComponent<Animator>().SetBool("out",true);
			}
		}
	}
    
	}
