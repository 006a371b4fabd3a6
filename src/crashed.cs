/*
 * Counts crashes and times the bus while it is off the track. Hitting an object tagged "crash"
 * plays the crash animation and sound, and in career mode the eleventh such hit since Start shows
 * the fail panel and freezes time. Leaving a "track" trigger shows dis and starts a 10 s
 * countdown, separate from controls.t1, that shows fail when it runs out; re-entering the trigger
 * resets it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class crashed : MonoBehaviour
{
	public Animator crash;
	public Text tex;
	public GameObject dis;
	public AudioSource cra;
	public static int ccc;
	public GameObject fail;
	public string gameId;
	public static float t1;
	public static int t2;

	IEnumerator showAds () 
	{
		while (!Advertisement.isInitialized || !Advertisement.IsReady()) 
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}
		Advertisement.Show ();
	}
	void OnCollisionEnter(Collision collision) 
	{
		if (collision.gameObject.tag == "crash")
		{
			crash.SetBool("crash",true); 
			cra.Play();  
			Handheld.Vibrate ();
			ccc++;
			// ccc counts hits in every mode, but only career mode fails on it.
			if (ccc > 10 && PlayerPrefs.GetString("mode")=="career") 
			{
				fail.SetActive(true);
				Time.timeScale=0;
				StartCoroutine(showAds());
			}
		}
		if (collision.gameObject.tag != "crash")
		{
			crash.SetBool("crash",false);
		}
	}
	/// <summary>
	/// 1 while off the track and 0 while on it; Update counts down only at 1.
	/// </summary>
	public float ttt;
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "track") 
		{
			dis.SetActive (false);
			ttt = 0;
			Debug.Log ("in");
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "track") 
		{
			ttt = 1;
			dis.SetActive (true);
			Debug.Log ("out");
		}
	}
	void Start () 
	{
		if (Advertisement.isSupported) {
			Advertisement.Initialize (gameId);
		} 
		ccc=0;
		t1 = 10;
	}
	void Update () 
	{
		if (ttt == 1) 
		{
			t1 = t1 - Time.deltaTime;
			t2 = (int)t1;
			tex.text = "" + t2;
			// Truncation makes fail show once t1 falls below 1, about 9 s after leaving; time is
			// not frozen here.
			if (t2 <= 0) {
				dis.SetActive (false);
				fail.SetActive (true);
			}
		}
		if (ttt == 0) {
			t1 = 10;
			t2 = 10;
			dis.SetActive (false);
		}
	}
}
