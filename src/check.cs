/*
 * Handles reaching the goal. A door model shows while the check1 trigger holds something, and
 * calling open starts a timed sequence. One second after open, fn pays a coin reward chosen from
 * the seconds left on controls.t2 and saves it to "cx" through the shared Menu_Controller.xp. It
 * then unlocks the next stage through opened, and one second later rc clears the reward pop-ups,
 * shows the pass object and shows an ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class check : MonoBehaviour 
{
	public GameObject door_open,door_close,pp;
	public Animator pop_250,pop_500,pop_750,pop_1000,hur;
	public GameObject pass;
	public AudioSource pop;
	public string gameId;

	/// <summary>
	/// Waits in scaled time for Unity Ads to be ready, then shows one ad.
	/// </summary>
	IEnumerator showAds () 
	{
		while (!Advertisement.isInitialized || !Advertisement.IsReady()) 
		{
			yield return new WaitForSeconds(0.5f);
		}
		Advertisement.Show ();
	}
	void OnTriggerStay(Collider other)
	{
		// check1.flag is true while a collider stays in that other trigger, so the open door shows
		// only while both triggers are occupied.
		if (check1.flag == true) {
			door_open.SetActive (true);
			door_close.SetActive (false);
		} else {
			door_open.SetActive (false);
			door_close.SetActive (false);
		}
	}
	void OnTriggerExit(Collider other)
	{
		door_open.SetActive (false);
		door_close.SetActive (false);
	}
	/// <summary>
	/// Clears the four pop-up bools so the next reward can animate again.
	/// </summary>
	public void allFalse()
	{
		pop_250.SetBool ("points",false);
		pop_500.SetBool ("points5",false);
		pop_750.SetBool ("points7",false);
		pop_1000.SetBool ("points1",false);
	}
	public void close()
	{
		door_open.SetActive (false);
		door_close.SetActive (false);

	}
	public void open()
	{
		pp.SetActive (true);
		Invoke ("fn",1f);
	}
	/// <summary>
	/// Runs one second after open(). The reward depends on the seconds left: 1–9 give 250, 10–19
	/// give 500, 20–24 give 750 and 25 or more give 1000. 0 or less gives nothing.
	/// </summary>
	void fn()
	{
		pop.Play ();
		pp.SetActive (false);
		// The ranges don't overlap, so at most one reward is paid. Example: with xp 1500 and 12 s
		// left, 500 is added and 2000 is saved to "cx".
		if (controls.t2 > 0 && controls.t2 < 10) 
		{
			pop_250.SetBool ("points",true);
			Menu_Controller.xp+=250;
			PlayerPrefs.SetInt("cx",Menu_Controller.xp);
			PlayerPrefs.Save ();
		}
		if (controls.t2 >= 10 && controls.t2 < 20) 
		{
			pop_500.SetBool ("points5",true);
			Menu_Controller.xp+=500;
			PlayerPrefs.SetInt("cx",Menu_Controller.xp);
			PlayerPrefs.Save ();
		}
		if (controls.t2 >= 20 && controls.t2 < 25) 
		{
			pop_750.SetBool ("points7",true);
			Menu_Controller.xp+=750;
			PlayerPrefs.SetInt("cx",Menu_Controller.xp);
			PlayerPrefs.Save ();
		}
		if (controls.t2 >= 25) 
		{
			pop_1000.SetBool ("points1",true);
			Menu_Controller.xp+=1000;
			PlayerPrefs.SetInt("cx",Menu_Controller.xp);
			PlayerPrefs.Save ();
		}
		opened ();
		Invoke ("rc",1f);
	}
	void rc()
	{
		allFalse ();
		pass.SetActive (true);
		StartCoroutine(showAds());
		hur.SetBool("hurry",false);
	}
	/// <summary>
	/// Unlocks the stage after the one just finished. decide.cc values 4, 8, 11, 14 and 16 unlock
	/// nothing here.
	/// </summary>
	public void opened()
	{
		// Reads decide.cc as set elsewhere; each match writes "open" under one key and saves it at
		// once.
		if (decide.cc == 1) 
		{
			PlayerPrefs.SetString("pr2","open");
			PlayerPrefs.Save ();
		}
		if (decide.cc == 2) 
		{
			PlayerPrefs.SetString("pr3","open");
			PlayerPrefs.Save ();
		}
		if (decide.cc == 3) 
		{
			PlayerPrefs.SetString("pr4","open");
			PlayerPrefs.Save ();
		}
		if (decide.cc == 5) 
		{
			PlayerPrefs.SetString("rr2","open");
			PlayerPrefs.Save ();
		}
		if (decide.cc == 6) 
		{
			PlayerPrefs.SetString("rr3","open");
			PlayerPrefs.Save ();
		}
		if (decide.cc == 7) 
		{
			PlayerPrefs.SetString("rr4","open");
			PlayerPrefs.Save ();
		}
		if (decide.cc == 9) 
		{
			PlayerPrefs.SetString("lr2","open");
			PlayerPrefs.Save ();
		}
		if (decide.cc == 10) 
		{
			PlayerPrefs.SetString("lr3","open");
			PlayerPrefs.Save ();
		}

		if (decide.cc == 12) 
		{
			PlayerPrefs.SetString("br2","open");
			PlayerPrefs.Save ();
		}
		if (decide.cc == 13) 
		{
			PlayerPrefs.SetString("br3","open");
			PlayerPrefs.Save ();
		}
		if (decide.cc == 15) 
		{
			PlayerPrefs.SetString("hr2","open");
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Both door models start hidden until a trigger stay shows one.
	/// </summary>
	void Start () 
	{
		if (Advertisement.isSupported) {
			Advertisement.Initialize (gameId);
		} 
		door_open.SetActive (false);
		door_close.SetActive (false);
	}
	void Update () 
	{
	}
}
