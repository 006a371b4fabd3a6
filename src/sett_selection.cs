/*
 * Runs a settings menu with three carousels: control mode (m1 to m3, stored as "ui_mode"), u1/u2
 * and t1/t2. Each carousel keeps two indexes, one stepped by its right method and one by its left,
 * and each method copies its result into the other. Only the control mode carousel writes
 * PlayerPrefs; the other two only toggle their objects.
 */
using UnityEngine;

public class sett_selection : MonoBehaviour {

    public AudioSource click;
    public GameObject m1;
    public GameObject m2;
    public GameObject m3;

    public GameObject u1;
    public GameObject u2;

    public GameObject t1;
    public GameObject t2;

    /// <summary>
    /// Static counter that is zero only until the first Start, so "ui_mode" is defaulted to
    /// "steering" once and later visits keep the chosen mode.
    /// </summary>
    static int c;
    static int Pre = 1;
    int m=1;
	int n = 1;


    int u = 1;
    int uu = 1;


    int t = 1;
    int tt = 1;

    // Use this for initialization
    void Start () {

        if (c == 0)
        {
            PlayerPrefs.SetString("ui_mode", "steering");
            c++;
        }

        // Start resets the m and u index pairs to Pre, which is 1 in the shown code; t and tt keep
        // their field initializers.
        m = Pre;
        n = Pre;

        u = Pre;
        uu = Pre;

    }


    //control mode chooser
    public void sright ()
	{
        click.Play();
        m = m+1;

        if (m==1)
		{
            m1.SetActive(true);
            m3.SetActive(false);
            m2.SetActive(false);
            PlayerPrefs.SetString("ui_mode", "steering");
        }

		if (m==2) 
		{
            m1.SetActive(false);
            m2.SetActive(true);
            m3.SetActive(false);
            PlayerPrefs.SetString("ui_mode", "arrows");
        }

		if (m==3) 
		{
            m2.SetActive(false);
            m3.SetActive(true);
            m1.SetActive(false);
            PlayerPrefs.SetString("ui_mode", "tilt");
        }


        // Wrap-around: from tilt (3), right makes m 4 and this branch returns it to 1, steering.
        if (m == 4)
        {
            m = 1;
            PlayerPrefs.SetString("ui_mode", "steering");
            m3.SetActive(false);
            m1.SetActive(true);
            m2.SetActive(false);
        }
       
        n = m;
	}


	//control mode chooser
	public void sleft()
	{
        click.Play();
        n = n-1;

        if (n == 1)
        {
            m1.SetActive(true);
            m3.SetActive(false);
            m2.SetActive(false);
            PlayerPrefs.SetString("ui_mode", "steering");
        }

        if (n == 2)
        {
            m1.SetActive(false);
            m2.SetActive(true);
            m3.SetActive(false);
            PlayerPrefs.SetString("ui_mode", "arrows");
        }

        if (n == 3)
        {
            m2.SetActive(false);
            m3.SetActive(true);
            m1.SetActive(false);
            PlayerPrefs.SetString("ui_mode", "tilt");
        }

        // Wrap-around going left: from steering (1), n reaches 0 and becomes 3, tilt.
        if (n == 0)
        {
            n = 3;
            m2.SetActive(false);
            m3.SetActive(true);
            m1.SetActive(false);
            PlayerPrefs.SetString("ui_mode", "tilt");
        }

        m = n;
    }


    //ai character chooser
    public void uright()
    {
        click.Play();
        u = u + 1;

        if (u == 1)
        {
            u1.SetActive(true);
            u2.SetActive(false);
        }

        if (u == 2)
        {
            u1.SetActive(false);
            u2.SetActive(true);
        }


        // The u and t carousels have two positions, so they wrap at 3 going right and 0 going
        // left; for example uu at 1 minus 1 is 0, which uleft resets to 2 and shows u2.
        if (u == 3)
        {
            u = 1;
            u1.SetActive(true);
            u2.SetActive(false);
        }

        uu = u;
    }


    public void uleft()
    {
        click.Play();
        uu = uu - 1;

        if (uu == 1)
        {
            u1.SetActive(true);
            u2.SetActive(false);
        }

        if (uu == 2)
        {
            u1.SetActive(false);
            u2.SetActive(true);
        }

        if (uu == 0)
        {
            uu = 2;
            u2.SetActive(true);
            u1.SetActive(false);
        }

        u = uu;
    }

    //show time of countdown chooser
    public void tright()
    {
        click.Play();
        t = t + 1;

        if (t == 1)
        {
            t1.SetActive(true);
            t2.SetActive(false);
        }

        if (t == 2)
        {
            t1.SetActive(false);
            t2.SetActive(true);
        }


        if (t == 3)
        {
            t = 1;
            t1.SetActive(true);
            t2.SetActive(false);
        }

        tt = t;
    }


    public void tleft()
    {
        click.Play();
        tt = tt - 1;

        if (tt == 1)
        {
            t1.SetActive(true);
            t2.SetActive(false);
        }

        if (tt == 2)
        {
            t1.SetActive(false);
            t2.SetActive(true);
        }

        // Same wrap as uleft: with t1 shown, tt drops to 0 and becomes 2, showing t2.
        if (tt == 0)
        {
            tt = 2;
            t2.SetActive(true);
            t1.SetActive(false);
        }

        t = tt;
    }



    // Update is called once per frame
    void Update () {
		
	}
}
