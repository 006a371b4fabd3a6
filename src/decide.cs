/*
 * Sets up a driving scene from choices saved in PlayerPrefs by earlier menus. Start reads the
 * "mode" key, then either "map" and "route" (career), "map" alone (free) or "track" (challenge).
 * For each matching combination it calls one placement method that moves b to fixed coordinates
 * and turns it, activates one of the s-fields, and writes controls.t1 and the shared static cc.
 * Free mode also calls wc, which reads the "wc" key to switch rain, snow and fog. The branches are
 * independent if statements over distinct key values, so at most one of them runs per Start.
 */
using UnityEngine;

public class decide : MonoBehaviour {
    public GameObject s26;
    public GameObject s31;
    public GameObject s3;
    public GameObject s36;
    public GameObject s19;
    public GameObject s1;
    public GameObject s10;
    public GameObject s15;
    public GameObject s7;
    public GameObject s25;
    public GameObject s24;
    public GameObject s14;
    public GameObject s17;
    public GameObject s21;
    public GameObject s2;
    public GameObject s4;
    public GameObject s6;
    public GameObject s8;
    public GameObject s9;
    public GameObject s11;
    public GameObject s12;
    public GameObject mp;
    public GameObject b;
    public GameObject rain;
    public GameObject snow;

    /// <summary>
    /// Scratch vector reused by every placement method; it only carries a literal position to
    /// b.transform.localPosition and holds nothing between calls.
    /// </summary>
    private Vector3 v;



    /// <summary>
    /// Static so other code can read it as decide.cc. Start sets it to 1 through 16 for the career
    /// map and route pairs and to 17 through 20 for challenge tracks two to five.
    /// </summary>
    public static int cc;



    void Start()
    {
        // Time.timeScale is global and is not reset by loading a scene, so Start sets normal speed
        // here.
        Time.timeScale = 1;

        // Career branches must match all three keys. Example: mode "career", map "two", route
        // "three" fails every other test and runs rloc, activates s10, sets controls.t1 to 120 and
        // cc to 7.
        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "one" && PlayerPrefs.GetString("route") == "one")
        {
            ploc();
            s26.SetActive(true);
            controls.t1 = 60;
            cc = 1;

        }

        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "one" && PlayerPrefs.GetString("route") == "two")
        {
            ploc();
            s31.SetActive(true);
            controls.t1 = 80;
            cc = 2;
        }


        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "one" && PlayerPrefs.GetString("route") == "three")
        {
            ploc();
            s3.SetActive(true);
            controls.t1 = 100;
            cc = 3;
        }

        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "one" && PlayerPrefs.GetString("route") == "four")
        {
            ploc();
            s36.SetActive(true);
            controls.t1 = 200;
            cc = 4;
        }



        // All map "two" branches use rloc, so its four routes share one start position and differ
        // only in the activated object, controls.t1 and cc.
        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "two" && PlayerPrefs.GetString("route") == "one")
        {
            rloc();
            s19.SetActive(true);
            controls.t1 = 60;
            cc = 5;
        }

        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "two" && PlayerPrefs.GetString("route") == "two")
        {
            rloc();
            s1.SetActive(true);
            controls.t1 = 80;
            cc = 6;
        }


        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "two" && PlayerPrefs.GetString("route") == "three")
        {
            rloc();
            s10.SetActive(true);
            controls.t1 = 120;
            cc = 7;
        }

        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "two" && PlayerPrefs.GetString("route") == "four")
        {
            rloc();
            s15.SetActive(true);
            controls.t1 = 200;
            cc = 8;
        }


        // Maps "three" and "four" have three routes each, sharing lloc or bloc; both methods apply
        // the same -180 degree turn from different positions.
        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "three" && PlayerPrefs.GetString("route") == "one")
        {
            lloc();
            s7.SetActive(true);
            controls.t1 = 120;
            cc = 9;
        }

        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "three" && PlayerPrefs.GetString("route") == "two")
        {
            lloc();
            s25.SetActive(true);
            controls.t1 = 60;
            cc = 10;
        }


        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "three" && PlayerPrefs.GetString("route") == "three")
        {
            lloc();
            s24.SetActive(true);
            controls.t1 = 60;
            cc = 11;
        }


        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "four" && PlayerPrefs.GetString("route") == "one")
        {
            bloc();
            s14.SetActive(true);
            controls.t1 = 120;
            cc = 12;
        }

        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "four" && PlayerPrefs.GetString("route") == "two")
        {
            bloc();
            s17.SetActive(true);
            controls.t1 = 60;
            cc = 13;
        }


        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "four" && PlayerPrefs.GetString("route") == "three")
        {
            bloc();
            s21.SetActive(true);
            controls.t1 = 60;
            cc = 14;
        }

        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "five" && PlayerPrefs.GetString("route") == "two")
        {
            hloc();
            s2.SetActive(true);
            controls.t1 = 350;
            cc = 15;
        }

        if (PlayerPrefs.GetString("mode") == "career" && PlayerPrefs.GetString("map") == "five" && PlayerPrefs.GetString("route") == "three")
        {
            hloc();
            s4.SetActive(true);
            controls.t1 = 400;
            cc = 16;
        }

        // Free mode ignores "route" and activates no s-field; it places b by map alone, hands
        // weather to wc, and sets controls.t1 to 1000 for maps one and two or 1500 for three to
        // five.
        if (PlayerPrefs.GetString("mode") == "free" && PlayerPrefs.GetString("map") == "one")
        {
            ploc();
            wc();
            controls.t1 = 1000;
        }

        if (PlayerPrefs.GetString("mode") == "free" && PlayerPrefs.GetString("map") == "two")
        {
            
            rloc();
            wc();
            controls.t1 = 1000;
        }

        if (PlayerPrefs.GetString("mode") == "free" && PlayerPrefs.GetString("map") == "three")
        {
           
            lloc();
            wc();
            controls.t1 = 1500;
        }

        if (PlayerPrefs.GetString("mode") == "free" && PlayerPrefs.GetString("map") == "four")
        {
            
            bloc();
            wc();
            controls.t1 = 1500;
        }

        if (PlayerPrefs.GetString("mode") == "free" && PlayerPrefs.GetString("map") == "five")
        {
           
            hloc();
            wc();
            controls.t1 = 1500;
        }


        //challenge mode
        if (PlayerPrefs.GetString("mode") == "challenge" && PlayerPrefs.GetString("track") == "one")
           {
            // Challenge branches are chosen by the "track" key rather than "map", and each has its
            // own placement method, all with far higher y values than the city placements.
            c1loc();
            s6.SetActive(true);
            controls.t1 = 700;
        }

        if (PlayerPrefs.GetString("mode") == "challenge" && PlayerPrefs.GetString("track") == "two")
        {
            c2loc();
            s8.SetActive(true);
            cc = 17;
            controls.t1 = 1000;
        }

        if (PlayerPrefs.GetString("mode") == "challenge" && PlayerPrefs.GetString("track") == "three")
        {
            c3loc();
            cc = 18;
            s9.SetActive(true);
            controls.t1 = 1000;
        }

        if (PlayerPrefs.GetString("mode") == "challenge" && PlayerPrefs.GetString("track") == "four")
        {
            c4loc();
            cc = 19;
            s11.SetActive(true);
            controls.t1 = 1200;
        }

        if (PlayerPrefs.GetString("mode") == "challenge" && PlayerPrefs.GetString("track") == "five")
        {
            c5loc();
            cc = 20;
            s12.SetActive(true);
            controls.t1 = 1000;
        }

    }


    /// <summary>
    /// Each placement method writes a local position, so b lands at these coordinates relative to
    /// its parent. Rotate adds to b's current rotation rather than replacing it; here the angle is
    /// zero, so b keeps its scene rotation.
    /// </summary>
    public void ploc()
    {
        v = new Vector3(326f, .8f, -174.5f);
        b.transform.localPosition = v;
        b.transform.Rotate(0f, 0f, 0f, Space.Self);
    }

    public void rloc()
    {
        // Rotate turns b 90 degrees about its own y axis from whatever rotation it already had, so
        // calling this twice in one scene would leave it turned 180 degrees.
        v = new Vector3(-152f, .8f, 242f);
        b.transform.localPosition = v;
        b.transform.Rotate(0f, 90f, 0f, Space.Self);
    }

    public void lloc()
    {
        v = new Vector3(-60f, 11.1f, -364f);
        b.transform.localPosition = v;
        b.transform.Rotate(0f, -180f, 0f, Space.Self);
    }
    public void bloc()
    {
        v = new Vector3(-52f, 11.1f, 322f);
        b.transform.localPosition = v;
        b.transform.Rotate(0f, -180f, 0f, Space.Self);
    }
    public void hloc()
    {
        v = new Vector3(-326f, 10.9f, 190f);
        b.transform.localPosition = v;
        b.transform.Rotate(0f, -90f, 0f, Space.Self);
    }

    public void c1loc()
    {
        v = new Vector3(60f, 35f, 1026f);
        b.transform.localPosition = v;
        b.transform.Rotate(0f, -75f, 0f, Space.Self);
    }

    public void c2loc()
    {
        v = new Vector3(747f, 97f, 987f);
        b.transform.localPosition = v;
        b.transform.Rotate(0f, -180f, 0f, Space.Self);
    }

    public void c3loc()
    {
        v = new Vector3(330f, 158f, 596f);
        b.transform.localPosition = v;
        b.transform.Rotate(0f, -130f, 0f, Space.Self);
    }

    public void c4loc()
    {
        v = new Vector3(805f, 188f, 100f);
        b.transform.localPosition = v;
        b.transform.Rotate(0f, -90f, 0f, Space.Self);
    }

    public void c5loc()
    {
        v = new Vector3(1315f, 300f, 975f);
        b.transform.localPosition = v;
        b.transform.Rotate(0f, 0f, 0f, Space.Self);
    }

    /// <summary>
    /// In Start only the free mode branches call this. It first deactivates mp, then reads "wc":
    /// rainy and snowy each show one effect and hide the other, and foggy enables scene fog at
    /// density 0.02 and hides both. Any other value, such as the "sunny" that free writes, changes
    /// nothing beyond mp.
    /// </summary>
    public void wc()
    {
        mp.SetActive(false);
        if (PlayerPrefs.GetString("wc") == "rainy")
        {
            rain.SetActive(true);
            snow.SetActive(false);
        }
        if (PlayerPrefs.GetString("wc") == "snowy")
        {
            snow.SetActive(true);
            rain.SetActive(false);
        }
        if (PlayerPrefs.GetString("wc") == "foggy")
        {
            // RenderSettings.fog is scene-wide and this method never turns it off, so the other
            // weather values keep whatever fog setting the scene already has.
            RenderSettings.fog = true;
            RenderSettings.fogDensity = 0.02f;
            snow.SetActive(false);
            rain.SetActive(false);
        }


    }
    // Update is called once per frame
    void Update () {
		
	}
}
