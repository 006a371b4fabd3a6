/*
 * Runs a free-mode setup menu in which buttons pick weather and time of day. Each writes its
 * choice to PlayerPrefs ("wc" or "dorn") and shows the matching object, while the map buttons
 * write "map" and load a scene. Start resets both keys to "sunny" and "day" and shows su and d, so
 * the stored values match what is displayed. The map methods read "dorn" to choose scene index 1
 * for day or 2 for night.
 */
using UnityEngine;

public class free : MonoBehaviour {
    public GameObject su;
    public GameObject r;
    public GameObject so;
    public GameObject f;

    public GameObject d;
    public GameObject n;



    public GameObject loading;


    void Start()
    {
        d.SetActive(true);
        su.SetActive(true);
        PlayerPrefs.SetString("dorn", "day");
        PlayerPrefs.SetString("wc", "sunny");
    }


    /// <summary>
    /// Hides all four weather objects so the caller can switch one back on; every weather method
    /// runs this first to leave exactly one visible.
    /// </summary>
    public void allFalse()
    {
        su.SetActive(false);
        r.SetActive(false);
        so.SetActive(false);
        f.SetActive(false);
    }


    public void sunny()
    {
        allFalse();
        su.SetActive(true);
        PlayerPrefs.SetString("wc", "sunny");
    }
    public void rainy()
    {
        allFalse();
        r.SetActive(true);
        PlayerPrefs.SetString("wc", "rainy");
    }

    public void snowy()
    {
        allFalse();
        so.SetActive(true);
        PlayerPrefs.SetString("wc", "snowy");
    }
    public void foggy()
    {
        allFalse();
        f.SetActive(true);
        PlayerPrefs.SetString("wc", "foggy");
    }

    /// <summary>
    /// day and night swap the d and n pair and store the choice, and the map methods read it back
    /// when a map is picked.
    /// </summary>
    public void day()
    {
        d.SetActive(true);
        n.SetActive(false);
        PlayerPrefs.SetString("dorn", "day");
    }

    public void night()
    {
        n.SetActive(true);
        d.SetActive(false);
        PlayerPrefs.SetString("dorn", "night");
    }

//map selection in free mode function
    public void paris()
    {
        
            // Both branches write the same map value and show loading before
            // Application.LoadLevel; only the scene index differs. Within this class "dorn" is
            // only ever set to "day" or "night", so one branch runs.
            if (PlayerPrefs.GetString("dorn") == "day")
            {
                PlayerPrefs.SetString("map", "one");
                loading.SetActive(true);
                Application.LoadLevel(1);
            }

            if (PlayerPrefs.GetString("dorn") == "night")
            {
                PlayerPrefs.SetString("map", "one");
                loading.SetActive(true);
                Application.LoadLevel(2);
            }
        
       
    }

    /// <summary>
    /// Same pattern as paris, with map "two". rome, los, berlin and highway write "two" through
    /// "five", which decide's Start reads to choose a placement method.
    /// </summary>
    public void rome()
    {

        if (PlayerPrefs.GetString("dorn") == "day")
        {
            PlayerPrefs.SetString("map", "two");
            loading.SetActive(true);
            Application.LoadLevel(1);
        }

        if (PlayerPrefs.GetString("dorn") == "night")
        {
            PlayerPrefs.SetString("map", "two");
            loading.SetActive(true);
            Application.LoadLevel(2);
        }

    }

    public void los()
    {
        if (PlayerPrefs.GetString("dorn") == "day")
        {
            PlayerPrefs.SetString("map", "three");
            loading.SetActive(true);
            Application.LoadLevel(1);
        }

        if (PlayerPrefs.GetString("dorn") == "night")
        {
            PlayerPrefs.SetString("map", "three");
            loading.SetActive(true);
            Application.LoadLevel(2);
        }
    }

    public void berlin()
    {
        if (PlayerPrefs.GetString("dorn") == "day")
        {
            PlayerPrefs.SetString("map", "four");
            loading.SetActive(true);
            Application.LoadLevel(1);
        }

        if (PlayerPrefs.GetString("dorn") == "night")
        {
            PlayerPrefs.SetString("map", "four");
            loading.SetActive(true);
            Application.LoadLevel(2);
        }
    }

    public void highway()
    {
        if (PlayerPrefs.GetString("dorn") == "day")
        {
            PlayerPrefs.SetString("map", "five");
            loading.SetActive(true);
            Application.LoadLevel(1);
        }

        if (PlayerPrefs.GetString("dorn") == "night")
        {
            PlayerPrefs.SetString("map", "five");
            loading.SetActive(true);
            Application.LoadLevel(2);
        }
    }
    // Update is called once per frame
    void Update () {
		
	}

    
}
