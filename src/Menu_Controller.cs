/*
 * Drives the main menu scene. Its button handlers store the chosen mode in PlayerPrefs under
 * "mode", set Animator bools that move menu panels in and out, and start Unity Ads and
 * interstitial requests. The usual order is a mode button, then the bus choice in bus_selection
 * (which writes "bus"), then play, which opens the map, free or track panel only for bus "one".
 * The track buttons store "track" and load scene 3. Start restores the shared coin total from "cx"
 * and reopens the map when a level returns with "rcc" set to "cont", while Update redraws the coin
 * text and cycles eight lights.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class Menu_Controller : MonoBehaviour {

	public AudioSource click,bg_music;
	public GameObject header,sound_on,sound_off,music_on,music_off;
	public Animator left,right,middle,choose,map,free,exit,sett,ab,cam,track;
	/// <summary>
	/// Shared coin total that check adds to and writes to "cx"; Start reads it back from "cx", so it
	/// is 500 only until the first reward is saved.
	/// </summary>
	public static int xp=500;
	public string gameId;
	/// <summary>
	/// Invoked by play's challenge branch 0.5 s after the track panel is told to open, and resets
	/// that panel's scrollbar value to 0.
	/// </summary>
	void chr()
	{
		scr.GetComponent<Scrollbar>().value = 0 ;
	}
	public Light l1,l2,l3,l4,l5,l6,l7,l8;
	/// <summary>
	/// Shared intensity for the eight lights; Update raises it by 8 per second and wraps it to 0
	/// once it passes 12.
	/// </summary>
	private float f;
	public Text coins;
	public GameObject scr;
	/// <summary>
	/// Created and asked for an interstitial in Start, so every handler that calls showInterstitial
	/// depends on Start having run first.
	/// </summary>
	private GoogleMobileAdsDemoScript a;
	/// <summary>
	/// The three mode buttons differ only in the stored mode string, and careerMODE also skips
	/// showInterstitial.
	/// </summary>
	public void challengeMODE()
	{
		click.Play();
		PlayerPrefs.SetString("mode","challenge");
		middle.SetBool ("in", true);
		left.SetBool ("in", true);
		right.SetBool ("in", true);
		choose.SetBool ("out", true);
		cam.SetBool ("move", true);
		StartCoroutine(showAds());
		a.showInterstitial ();
	}
	public void quit()
	{
		Application.Quit ();

	}
	/// <summary>
	/// Sets the same bools back as exi_back, but shows no ads.
	/// </summary>
	public void quit_no()
	{
		click.Play();
		middle.SetBool ("in", false);
		left.SetBool ("in", false);
		right.SetBool ("in", false);
		exit.SetBool ("out", false);
	}
	public void soundON()
	{
		click.Play();
		sound_off.SetActive(false);
		sound_on.SetActive(true);
		AudioListener.volume = 1;
	}
	public void soundOFF()
	{
		click.Play();
		sound_off.SetActive(true);
		sound_on.SetActive(false);
		AudioListener.volume = 0;
	}
	public void musicOFF()
	{
		click.Play();
		bg_music.Stop();
		music_off.SetActive(true);
		music_on.SetActive(false);
	}
	public void musicON()
	{
		click.Play();
		bg_music.Play();
		music_off.SetActive(false);
		music_on.SetActive(true);
	}
	public void careerMODE()
	{
		click.Play();
		PlayerPrefs.SetString("mode","career");
		middle.SetBool ("in", true);
		left.SetBool ("in", true);
		right.SetBool ("in", true);
		choose.SetBool ("out", true);
		cam.SetBool ("move", true);
		StartCoroutine(showAds());
	}
	public void freeMODE()
	{
		click.Play();
		PlayerPrefs.SetString("mode","free");
		middle.SetBool ("in", true);
		left.SetBool ("in", true);
		right.SetBool ("in", true);
		choose.SetBool ("out", true);
		cam.SetBool ("move", true);
		StartCoroutine(showAds());
		a.showInterstitial ();
	}
	/// <summary>
	/// Reverses a mode button's bools to return from bus choice to the main panel; the stored mode
	/// string is left as it was.
	/// </summary>
	public void busBack()
	{
		click.Play();
		middle.SetBool ("in", false);
		left.SetBool ("in", false);
		right.SetBool ("in", false);
		choose.SetBool ("out", false);
		cam.SetBool ("move", false);
		StartCoroutine(showAds());
		a.showInterstitial ();
	}
	public void play()
	{
		// Each branch needs "bus" to be "one". For any other bus, or an unset mode, play does
		// nothing, not even the click sound.
		if (PlayerPrefs.GetString ("mode") == "career" && PlayerPrefs.GetString ("bus") == "one") 
		{
			click.Play();
			choose.SetBool ("out", false);
			map.SetBool ("out", true);
			StartCoroutine(showAds());
			a.showInterstitial ();
		}
		if (PlayerPrefs.GetString ("mode") == "free" && PlayerPrefs.GetString ("bus") == "one") 
		{
			click.Play();
			header.SetActive(false);
			choose.SetBool ("out", false);
			free.SetBool ("out", true);
			StartCoroutine(showAds());
			a.showInterstitial ();
		}
		if (PlayerPrefs.GetString("mode") == "challenge" && PlayerPrefs.GetString ("bus") == "one") 
		{
			click.Play();
			choose.SetBool ("out", false);
			track.SetBool ("out", true);
			// chr resets the track list scrollbar after 0.5 s; the challenge branch shows no ads
			// here.
			Invoke("chr",0.5f);
		}
	}
	public void settings()
	{
		click.Play();
		middle.SetBool ("in", true);
		left.SetBool ("in", true);
		right.SetBool ("in", true);
		sett.SetBool ("out", true);
		StartCoroutine(showAds());
		a.showInterstitial ();
	}
	public void sett_back()
	{
		click.Play();
		middle.SetBool ("in", false);
		left.SetBool ("in", false);
		right.SetBool ("in", false);
		sett.SetBool ("out", false);
		StartCoroutine(showAds());
		a.showInterstitial ();
	}
	/// <summary>
	/// Returns from the map to the bus chooser, the reverse of play's career branch.
	/// </summary>
	public void mapbusBack()
	{
		click.Play();
		choose.SetBool ("out", true);
		map.SetBool ("out", false);
		StartCoroutine(showAds());
		a.showInterstitial ();
	}
	public void exi()
	{
		click.Play();
		middle.SetBool ("in", true);
		left.SetBool ("in", true);
		right.SetBool ("in", true);
		exit.SetBool ("out", true);
		StartCoroutine(showAds());
		a.showInterstitial ();
	}
	public void exi_back()
	{
		click.Play();
		middle.SetBool ("in", false);
		left.SetBool ("in", false);
		right.SetBool ("in", false);
		exit.SetBool ("out", false);
		StartCoroutine(showAds());
		a.showInterstitial ();
	}
	public void about()
	{
		click.Play();
		middle.SetBool ("in", true);
		left.SetBool ("in", true);
		right.SetBool ("in", true);
		ab.SetBool ("out", true);
		StartCoroutine(showAds());
		a.showInterstitial ();
	}
	public void about_back()
	{
		click.Play();
		middle.SetBool ("in", false);
		left.SetBool ("in", false);
		right.SetBool ("in", false);
		ab.SetBool ("out", false);
		StartCoroutine(showAds());
		a.showInterstitial ();
	}
	public void track_back()
	{
		click.Play();
		a.showInterstitial ();
		choose.SetBool ("out", true);
		track.SetBool ("out", false);
	}
	private bool waiting;
	/// <summary>
	/// Polls every half second until Unity Ads is initialized and ready, then shows one ad; if ads
	/// never become ready the coroutine keeps waiting until the object is destroyed. Taps while one
	/// waits start no other.
	/// </summary>
	IEnumerator showAds () 
	{
		if (waiting)
			yield break;
		waiting = true;
		while (!Advertisement.isInitialized || !Advertisement.IsReady()) 
		{
			yield return new WaitForSeconds(0.5f);
		}
		waiting = false;
		Advertisement.Show ();
	}
	/// <summary>
	/// Each ch_ button stores its track name under "track", closes the track panel and loads scene
	/// index 3; ch_2 to ch_5 differ only in the string.
	/// </summary>
	public void ch_1()
	{
		PlayerPrefs.SetString("track","one");
		track.SetBool( "out",false);
		Application.LoadLevel(3);
	}
	public void ch_2()
	{
		PlayerPrefs.SetString("track","two");
		track.SetBool( "out",false);
		Application.LoadLevel(3);
	}
	public void ch_3()
	{
		PlayerPrefs.SetString("track","three");
		track.SetBool( "out",false);
		Application.LoadLevel(3);
	}
	public void ch_4()
	{
		PlayerPrefs.SetString("track","four");
		track.SetBool( "out",false);
		Application.LoadLevel(3);
	}
	public void ch_5()
	{
		PlayerPrefs.SetString("track","five");
		track.SetBool( "out",false);
		Application.LoadLevel(3);
	}
	// Use this for initialization
	void Start () 
	{
		// controls.conti sets "rcc" to "cont" before loading this scene, so the menu opens
		// straight on the map; writing "not" makes this happen only once per return.
		if (PlayerPrefs.GetString ("rcc") == "cont") 
		{
			click.Play();
			middle.SetBool ("in", true);
			left.SetBool ("in", true);
			right.SetBool ("in", true);
			map.SetBool ("out", true);
			PlayerPrefs.SetString ("rcc","not");
		}
		if (Advertisement.isSupported) {
			Advertisement.Initialize (gameId);
		} 
		// Falls back to the current xp only if "cx" was never saved, so a fresh install starts at
		// 500.
		xp = PlayerPrefs.GetInt ("cx", xp);
		a = new GoogleMobileAdsDemoScript();
		a.RequestInterstitial ();
	}
	// Update is called once per frame
	void Update () 
	{
		// Forces normal speed every frame, whatever time scale a previous scene left.
		Time.timeScale = 1;
		// Reads "cx" with a default of 0, so the text shows 0 until a reward is first saved, even
		// though xp starts at 500.
		coins.text = PlayerPrefs.GetInt ("cx").ToString ();
		f = f + Time.deltaTime*8;
		l1.intensity = f;
		l2.intensity = f;
		l3.intensity = f;
		l4.intensity = f;
		l5.intensity = f;
		l6.intensity = f;
		l7.intensity = f;
		l8.intensity = f;
		// Example: at 60 fps f rises about 0.13 per frame and passes 12 after about 1.5 s. All
		// lights then drop to 0 for that frame and ramp up again.
		if (f > 12) 
		{
			l1.intensity = 0;
			l2.intensity = 0;
			l3.intensity = 0;
			l4.intensity = 0;
			l5.intensity = 0;
			l6.intensity = 0;
			l7.intensity = 0;
			l8.intensity = 0;
			f = 0;
		}
	}
}
