/*
 * Cycles through four buses on the selection screen. It writes the shown bus to "bus" in
 * PlayerPrefs, sets its price text and shows the matching model among b1 to b4. right and left
 * keep separate counters, m and n, and each copies its value into the other after a step, so both
 * stay on the same bus.
 */
using UnityEngine;
using UnityEngine.UI;
public class bus_selection : MonoBehaviour 
{
	public AudioSource click;
	public GameObject b1,b2,b3,b4;
	private static int Pre=1;
	public Text cash;
	public GameObject locked;
	/// <summary>
	/// Always resets to bus one, though m and n are loaded from the static Pre, which the shown
	/// code never changes from 1.
	/// </summary>
	void Start () {
		PlayerPrefs.SetString("bus","one");
		cash.text = "Free";
		locked.SetActive(false);
		m=Pre;
		n=Pre;
	}
	int m=1,n=1;
	public void right()
	{
		click.Play();
		// Steps forward through 1 to 4; reaching 5 wraps to bus one, for example m 4 becomes 5 and
		// is reset to 1.
		m=m+1;
		if (m == 1) 
		{
			PlayerPrefs.SetString("bus","one");
			cash.text = "Free";
			locked.SetActive(true);
			// Only the neighbouring models are hidden, which is enough while the bus changes one
			// step at a time.
			b1.SetActive(true);
			b4.SetActive(false);
			b2.SetActive(false);
		}
		if (m == 2)
		{
			PlayerPrefs.SetString("bus","two");
			cash.text = "$20000";
			locked.SetActive(true);
			b1.SetActive(false);
			b2.SetActive(true);
			b3.SetActive(false);
		}
		if (m == 3)
		{
			PlayerPrefs.SetString("bus","three");
			cash.text = "$40000";
			locked.SetActive(true);
			b2.SetActive(false);
			b3.SetActive(true);
			b4.SetActive(false);
		}
		if (m == 4) 
		{
			PlayerPrefs.SetString("bus","four");
			cash.text = "$60000";
			locked.SetActive(true);
			b3.SetActive(false);
			b4.SetActive(true);
			b1.SetActive(false);
		}
		if (m == 5)
		{
			PlayerPrefs.SetString("bus","one");
			m=1;
			cash.text = "Free";
			locked.SetActive(false);
			b4.SetActive(false);
			b1.SetActive(true);
			b2.SetActive(false);
		}
		n=m;
	}
	public void left()
	{
		click.Play();
		// Steps back; reaching 0 wraps to bus four, for example n 1 becomes 0 and is set to 4.
		n=n-1;
		if (n == 1) 
		{
			PlayerPrefs.SetString("bus","one");
			locked.SetActive(false);
			cash.text = "Free";
			b1.SetActive(true);
			b4.SetActive(false);
			b2.SetActive(false);
		}
		if (n == 2)
		{
			PlayerPrefs.SetString("bus","two");
			locked.SetActive(true);
			cash.text = "$20000";
			b1.SetActive(false);
			b2.SetActive(true);
			b3.SetActive(false);
		}
		if (n == 3)
		{
			PlayerPrefs.SetString("bus","three");
			locked.SetActive(true);
			cash.text = "$40000";
			b2.SetActive(false);
			b3.SetActive(true);
			b4.SetActive(false);
		}
		if (n == 4) 
		{
			PlayerPrefs.SetString("bus","four");
			locked.SetActive(true);
			cash.text = "$60000";
			b3.SetActive(false);
			b4.SetActive(true);
			b1.SetActive(false);
		}
		if (n == 0)
		{
			PlayerPrefs.SetString("bus","four");
			n=4;
			locked.SetActive(true);
			cash.text = "$60000";
			b3.SetActive(false);
			b4.SetActive(true);
			b1.SetActive(false);
		}
		m=n;
	}
	void Update () 
	{
		
	}
}
