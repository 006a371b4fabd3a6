/*
 * Runs the in-level driving HUD: gear, headlight, horn and turn-indicator buttons, pause and scene
 * navigation, and a countdown kept in static t1 and t2 that check reads. Update lowers t1 and
 * shows its whole seconds. It starts the hurry warning below 15 and, in career mode, shows the
 * fail panel and freezes time once the count reaches 0. Each indicator button starts a blinking
 * cycle driven by Invoke chains, switching on and off every 0.3 s, and the next tap on the same
 * button stops it through its tap counter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class controls : MonoBehaviour 
{	
	public GameObject ace_f,ace_r,B_false,D_true,H_false,Dou_false,L_false,R_false,Head_Lights;
	/// <summary>
	/// indicator holds the last indicator pressed (1 left, 2 right, 3 both); l, r and d count taps
	/// on each and are reset to 0 when a cycle stops.
	/// </summary>
	private int indicator,l,r,d;	
	public Light left,right;
	public AudioSource btn_click,indicator_sound,horn_sound; 
	public GameObject pause_panel;
	public Text timer;
	public static float t1;
	public static int t2;
	public Animator hurry;
	public AudioSource beat;
	public GameObject fail;
	public string gameId;
	GoogleMobileAdsDemoScript a;

	/// <summary>
	/// Uses real time because Update sets timeScale to 0 before starting it, and scaled waits would
	/// never finish.
	/// </summary>
	IEnumerator showAds () 
	{
		while (!Advertisement.isInitialized || !Advertisement.IsReady()) 
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}
		Advertisement.Show ();
	}
	public void forwardGEAR()
	{
		D_true.SetActive(true);
		// Hides the unused pedal by scaling it to zero rather than deactivating it.
		ace_r.transform.localScale=new Vector3(0,0,0);
		ace_f.transform.localScale=new Vector3(0.9f,0.9f,0.9f);
		B_false.SetActive(true);
		btn_click.Play();
	}
	public void reverseGEAR()
	{
		D_true.SetActive(false);
		ace_f.transform.localScale=new Vector3(0,0,0);
		ace_r.transform.localScale=new Vector3(0.9f,0.9f,0.9f);
		B_false.SetActive(false);
		btn_click.Play();
	}
	public void headightsON()
	{
		H_false.SetActive(false);
		Head_Lights.SetActive(true);
		btn_click.Play();
	}
	public void headightsOFF()
	{
		H_false.SetActive(true);
		Head_Lights.SetActive(false);
		btn_click.Play();
	}
	public void hornON()
	{
		horn_sound.loop = true;
		horn_sound.Play ();
	}
	public void hornOFF()
	{
		horn_sound.loop = false;
		horn_sound.Stop ();
	}
	public void pause()
	{
		btn_click.Play();
		pause_panel.SetActive(true);
		a.showInterstitial();
		Time.timeScale=0;
	}
	public void resume()
	{
		Time.timeScale=1;
		btn_click.Play();
		pause_panel.SetActive(false);
	}
	public void restart()
	{
		Time.timeScale=1;
		btn_click.Play();
		// Reloads whichever of scenes 1 to 3 is loaded; in any other scene it only restores time
		// and plays the click.
		if (Application.loadedLevel == 1) 
		{
			Application.LoadLevel(1);
		}
		if (Application.loadedLevel == 2) 
		{
			Application.LoadLevel(2);
		}
		if (Application.loadedLevel == 3) 
		{
			Application.LoadLevel(3);
		}
	}
	public void menu()
	{
		Time.timeScale=1;
		btn_click.Play();
		a.showInterstitial();
		Application.LoadLevel(0);
	}
	public void conti()
	{
		btn_click.Play();
		Time.timeScale=1;
		// Menu_Controller.Start sees "cont" and opens its map panel.
		PlayerPrefs.SetString ("rcc","cont");
		Application.LoadLevel(0);
	}
	public void leftINDICATOR()
	{
		btn_click.Play();
		indicator=1;
		l=l+1;
		Invoke("lStart",1);
	}
	void lStart()
	{
		// && binds tighter than ||, so indicator 0 alone passes. Otherwise the left cycle goes on
		// only while no other indicator has been pressed since and l is 1. Example: a first tap
		// sets l to 1 and the light blinks; a second tap sets l to 2, and the next lStart resets l
		// to 0 and turns the light off.
		if (indicator == 0 ||  indicator!= 2 &&  indicator!= 3 &&  l == 1) 
		{
			indicator_sound.Play();
			R_false.SetActive (true);
			Dou_false.SetActive (true);
			L_false.SetActive (false);
			left.intensity=5;
			Invoke ("lBlink", 0.3f);	
		}
		if (l != 1) 
		{
			l=0;
			Invoke ("lStop",0.3f);
		}	
	}
	void lStop()
	{
		indicator_sound.Stop();
		left.intensity=0;
		L_false.SetActive (true);
	}
	void lBlink()
	{
		indicator_sound.Stop();
		left.intensity=0;
		L_false.SetActive (true);
		Invoke("lStart",0.3f);
	}
	public void rightINDICATOR()
	{
		btn_click.Play();
		indicator=2;
		r=r+1;
		Invoke("rStart",1);
	}
	void rStart()
	{
		if (indicator == 0 ||  indicator!= 1 &&  indicator!= 3 &&  r == 1) 
		{
			indicator_sound.Play();
			R_false.SetActive (false);
			L_false.SetActive (true);
			Dou_false.SetActive (true);
			right.intensity=5;
			Invoke ("rBlink", 0.3f);
		}
		if (r != 1) 
		{
			r=0;
			Invoke ("rStop",0.3f);
		}
	}
	void rStop()
	{
		indicator_sound.Stop();
		right.intensity=0;
		R_false.SetActive (true);
	}
	void rBlink()
	{
		indicator_sound.Stop();
		right.intensity=0;
		R_false.SetActive (true);
		Invoke("rStart",0.3f);
	}
	public void doubleINDICATOR()
	{
		btn_click.Play();
		indicator=3;
		d=d+1;
		Invoke("dStart",1);
	}
	void dStart()
	{
		// Unlike lStart and rStart there is no indicator 0 clause, since doubleINDICATOR has just
		// set it to 3.
		if (indicator != 1 &&  indicator!= 2 &&  d == 1) 
		{
			indicator_sound.Play();
			L_false.SetActive (false);
			R_false.SetActive (false);
			Dou_false.SetActive (false);
			left.intensity=5;
			right.intensity=5;
			Invoke ("dBlink", 0.3f);
		}
		if (d != 1) 
		{
			d=0;
			Invoke ("dStop",0.3f);
		}	
	}
	void dStop()
	{
		indicator_sound.Stop();
		right.intensity=0;
		left.intensity=0;
		R_false.SetActive (true);
		L_false.SetActive (true);
	}
	void dBlink()
	{
		indicator_sound.Stop();
		L_false.SetActive (true);
		R_false.SetActive (true);
		Dou_false.SetActive (true);
		left.intensity=0;
		right.intensity=0;
		Invoke ("dStart", 0.3f);
	}
	void Start () 
	{
		Time.timeScale = 1;
		if (Advertisement.isSupported) {
			Advertisement.Initialize (gameId);
		} 
		a = new GoogleMobileAdsDemoScript();
		a.RequestInterstitial ();
		indicator=0;
	}
	void Update () 
	{
		// deltaTime is scaled by timeScale, so it is 0 while paused and the countdown stops.
		t1 = t1 - Time.deltaTime;
		// The cast truncates, so 14.7 s shows 14 and starts the hurry warning.
		t2 = (int)t1;
		timer.text = "" + t2;
		if (t2 == 16) 
		{
			// Fires on every frame while t1 is between 16 and 17.
			Handheld.Vibrate ();
		}
		if (t2 < 15) 
		{
			if (!beat.isPlaying)
			{
				beat.Play ();
			}
			hurry.SetBool ("hurry", true);
		}
		// The fail.activeSelf test stops this from running again on each frame once the panel is
		// up.
		if (t2 <= 0 && PlayerPrefs.GetString ("mode") == "career" && !fail.activeSelf) 
		{
			fail.SetActive (true);
			StartCoroutine(showAds());
			Time.timeScale = 0;
		}
	}
}
