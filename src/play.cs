/*
 * go plays click, vibrates the device, enables the controls component on ready and hides tap.
 */
using UnityEngine;

public class play : MonoBehaviour {
    public AudioSource click;
    public GameObject ready;
    public GameObject tap;

	void Start () {
		
	}


	public void go()
    {
        click.Play();
        Handheld.Vibrate();
        ready.GetComponent<controls>().enabled = true;
        tap.SetActive(false);
    }

	
	// Update is called once per frame
	void Update () {
		
	}
}
