/*
 * Drives the career map carousel and its route buttons. right and left step through five map
 * panels, m1 to m5, storing the shown map in the "map" key, and each route method stores "route"
 * and loads scene 1, where decide reads both keys. m is the index stepped by right and n the one
 * stepped by left; each method copies its result into the other so the two stay equal. Update
 * polls PlayerPrefs every frame and hides p2, r2 and similar objects once their key reads "open".
 */
using UnityEngine;

public class map_selection : MonoBehaviour {

    public AudioSource click;

    public GameObject m1;
    public GameObject m2;
    public GameObject m3;
    public GameObject m4;
    public GameObject m5;

    public GameObject load;

    public GameObject p2;//paris
    public GameObject p3;
    public GameObject p4;

    public GameObject r2;//rome
    public GameObject r3;
    public GameObject r4;

    public GameObject l2;//los angles
    public GameObject l3;

    public GameObject b2;//berlin
    public GameObject b3;

    public GameObject h2;//highways


    /// <summary>
    /// Static, so it is shared by all instances and kept across scene loads; Start copies it into
    /// both m and n, and nothing here changes it from 1.
    /// </summary>
    static int Pre = 1;
    int m=1;
	int n = 1;
   

    // Use this for initialization
    void Start () {
        // Resets "map" to "one" to agree with the starting index of 1.
        PlayerPrefs.SetString("map", "one");
        m = Pre;
        n = Pre;
    }


    //map right
    public void right ()
	{
        click.Play();
        m = m+1;

        // Each branch hides only the two neighbors of the shown panel, which keeps a single panel
        // visible as long as the index changes by one step.
        if (m==1)
		{
            PlayerPrefs.SetString("map", "one");
            m1.SetActive (true);
			m5.SetActive (false);
			m2.SetActive (false);
		}

		if (m==2) 
		{
            PlayerPrefs.SetString("map", "two");
            m1.SetActive (false);
			m2.SetActive (true);
			m3.SetActive (false);
		}

		if (m==3) 
		{
            PlayerPrefs.SetString("map", "three");
            m2.SetActive (false);
			m3.SetActive (true);
			m4.SetActive (false);
		}

		if (m==4) 
		{
            PlayerPrefs.SetString("map", "four");
            m3.SetActive (false);
			m4.SetActive (true);
			m5.SetActive (false);
		}

		if (m==5) 
		{
            PlayerPrefs.SetString("map", "five");
            m4.SetActive (false);
			m5.SetActive (true);
			m1.SetActive (false);
		}

        // Example: with m at 5, right makes it 6, no earlier test matches, and this branch sets it
        // to 1, stores "one", hides m5 and shows m1.
        if (m == 6)
        {
            m = 1;
            PlayerPrefs.SetString("map", "one");
            m5.SetActive(false);
            m1.SetActive(true);
            m2.SetActive(false);
        }

        // Keeps left's index in step so a following left counts down from the panel now shown.
        n = m;
	}


	//map left
	public void left()
	{
        click.Play();
        n = n-1;

        if (n == 1)
        {
            PlayerPrefs.SetString("map", "one");
            m1.SetActive(true);
            m5.SetActive(false);
            m2.SetActive(false);
        }

        if (n == 2)
        {
            PlayerPrefs.SetString("map", "two");
            m1.SetActive(false);
            m2.SetActive(true);
            m3.SetActive(false);
        }

        if (n == 3)
        {
            PlayerPrefs.SetString("map", "three");
            m2.SetActive(false);
            m3.SetActive(true);
            m4.SetActive(false);
        }

        if (n == 4)
        {
            PlayerPrefs.SetString("map", "four");
            m3.SetActive(false);
            m4.SetActive(true);
            m5.SetActive(false);
        }

        if (n == 5)
        {
            PlayerPrefs.SetString("map", "five");
            m4.SetActive(false);
            m5.SetActive(true);
            m1.SetActive(false);
        }

        // Wrap-around going left: from 1, n becomes 0 and this branch sets it to 5, stores "five"
        // and shows m5.
        if (n == 0)
        {
            n = 5;
            PlayerPrefs.SetString("map", "five");
            m4.SetActive(false);
            m5.SetActive(true);
            m1.SetActive(false);
        }


        m = n;
	}




	//routes of paris
	public void o1()
	{
        // Every route method shows load, writes only "route" and loads scene 1; the map half of
        // the choice was already written by right, left or Start. The o, q, w, n and h groups
        // differ only in the route value they write, so o1, q1, w1 and n1 behave the same.
        load.SetActive(true);
		PlayerPrefs.SetString ("route","one");
		Application.LoadLevel (1);
	}


	public void o2()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","two");
		Application.LoadLevel (1);
	}

	public void o3()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","three");
		Application.LoadLevel (1);
	}


	public void o4()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","four");
		Application.LoadLevel (1);
	}


	//routes of rome
	public void q1()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","one");
		Application.LoadLevel (1);
	}

	public void q2()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","two");
		Application.LoadLevel (1);
	}

	public void q3()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","three");
		Application.LoadLevel (1);
	}


	public void q4()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","four");
		Application.LoadLevel (1);
	}


	//routes of los angles
	public void w1()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","one");
		Application.LoadLevel (1);
	}

	public void w2()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","two");
		Application.LoadLevel (1);
	}

	public void w3()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","three");
		Application.LoadLevel (1);
	}


	//routes of berlin
	public void n1()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","one");
		Application.LoadLevel (1);
	}

	public void n2()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","two");
		Application.LoadLevel (1);
	}

	public void n3()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","three");
		Application.LoadLevel (1);
	}
		

	//routes of highways
	public void hh2()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","two");
		Application.LoadLevel (1);
	}

	public void h3()
	{
        load.SetActive(true);
		PlayerPrefs.SetString ("route","three");
		Application.LoadLevel (1);
	}


	// Update is called once per frame
	void Update () {
		
		// Runs every frame: once a key such as "pr2" reads "open", the matching object is
		// deactivated, and nothing here turns it back on.
		if (PlayerPrefs.GetString ("pr2") == "open") {
			p2.SetActive(false);
		}

		if (PlayerPrefs.GetString ("pr3") == "open") {
			p3.SetActive(false);
		}

		if (PlayerPrefs.GetString ("pr4") == "open") {
			p4.SetActive(false);
		}


		if (PlayerPrefs.GetString ("rr2") == "open") {
			r2.SetActive(false);
		}

		if (PlayerPrefs.GetString ("rr3") == "open") {
			r3.SetActive(false);
		}

		if (PlayerPrefs.GetString ("rr4") == "open") {
			r4.SetActive(false);
		}


		if (PlayerPrefs.GetString ("lr2") == "open") {
			l2.SetActive(false);
		}

		if (PlayerPrefs.GetString ("lr3") == "open") {
			l3.SetActive(false);
		}

		if (PlayerPrefs.GetString ("br2") == "open") {
			b2.SetActive(false);
		}

		if (PlayerPrefs.GetString ("br3") == "open") {
			b3.SetActive(false);
		}


		if (PlayerPrefs.GetString ("hr2") == "open") {
			h2.SetActive(false);
		}
	}
}
