/*
 * Runs the host end to end through its text interface: each test writes a newline-separated
 * command script, Play runs it in a fresh copy of the program and cuts the printed text into one
 * piece per command, and the asserts look for Seen's "name = value" and "event xN" lines in the
 * piece for a chosen command. Most tests count their steps from 1 in script order, with the fixed
 * scripts below taking the first few steps.
 */
using System.IO;
using System.Runtime.Loader;
using Xunit;

/// <summary>
/// One test a job of the game, then the rules that the jobs rest on. Each test starts the program
/// afresh, as the start does, in an assembly context of its own, so that the engine's and the
/// scripts' static state is new, and reads what it prints.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Three commands: career mode, play, then the o1 route, which loads the level in step 3; the
	/// driving script stays held back until a later play.go.
	/// </summary>
	const string Paris1 = "Menu_Controller.careerMODE\nMenu_Controller.play\nmap_selection.o1\n";
	/// <summary>
	/// Four commands: the check1 trigger must come before the check trigger for the doors to open,
	/// and the reward lines land in the piece of the closing wait 1.5.
	/// </summary>
	const string Stop = "check1.OnTriggerStay\ncheck.OnTriggerStay\ncheck.open\nwait 1.5\n";
	/// <summary>
	/// Four commands ending in play.go, so a free-roam test's own commands begin at step 5.
	/// </summary>
	const string FreeParis = "Menu_Controller.freeMODE\nMenu_Controller.play\nfree.paris\nplay.go\n";

	/// <summary>
	/// Runs the commands and returns what each printed: [0] is the start, [i] the i-th command.
	/// savedCoins stands for a "cx" total saved at an earlier launch.
	/// </summary>
	static string[] Play(string commands, int savedCoins = 0)
	{
		// The context is collectible so that Unload can release the copy after the test; loading
		// the host's file into it gives fresh statics, such as Seen's records, PlayerPrefs,
		// Application.requested and quitting, and Time.timeScale.
		AssemblyLoadContext context = new AssemblyLoadContext(null, true);
		StringWriter output = new StringWriter();
		System.Reflection.Assembly host = context.LoadFromAssemblyPath(typeof(Host).Assembly.Location);
		// The saved total has to go through the loaded copy's PlayerPrefs by reflection, because
		// the test's own PlayerPrefs type lives in the default context, which Run never reads. The
		// Seen line this records is discarded by the Take at the start of Load, so piece [0] does
		// not show it.
		if (savedCoins > 0)
			host.GetType("UnityEngine.PlayerPrefs").GetMethod("SetInt").Invoke(null, new object[] { "cx", savedCoins });
		// Run is also reached by reflection, so that the loaded copy's Host is run rather than the
		// default context's.
		host.GetType("Host").GetMethod("Run").Invoke(null, new object[] { new StringReader(commands), output });
		context.Unload();
		// Run echoes each non-blank command as "> " followed by its words, so each piece after [0]
		// begins with the command text and its newline; a scene load the command asked for prints
		// into that same piece.
		return output.ToString().Split("> ");
	}

	/// <summary>
	/// When only the effects of the final command matter; with one command this is step 1.
	/// </summary>
	static string Last(string commands)
	{
		string[] steps = Play(commands);
		return steps[steps.Length - 1];
	}

	[Fact]
	public void GameModeIsStoredAndPanelsSlide()
	{
		string step = Last("Menu_Controller.freeMODE");
		Assert.Contains("PlayerPrefs.mode = free", step);
		Assert.Contains("Menu_Controller.choose.out = True", step);
		Assert.Contains("Menu_Controller.cam.move = True", step);
	}

	[Fact]
	public void BusChoiceShowsPriceAndLock()
	{
		string step = Last("bus_selection.right");
		Assert.Contains("PlayerPrefs.bus = two", step);
		Assert.Contains("bus_selection.cash.text = $20000", step);
		Assert.Contains("bus_selection.locked = shown", step);
		Assert.Contains("bus_selection.b2 = shown", step);
	}

	[Fact]
	public void CarouselsWrapBothWays()
	{
		string[] steps = Play("bus_selection.left\nbus_selection.right\nmap_selection.left\nmap_selection.right\nsett_selection.sleft\nsett_selection.sright");
		Assert.Contains("PlayerPrefs.bus = four", steps[1]);
		Assert.Contains("PlayerPrefs.bus = one", steps[2]);
		Assert.Contains("PlayerPrefs.map = five", steps[3]);
		Assert.Contains("PlayerPrefs.map = one", steps[4]);
		Assert.Contains("PlayerPrefs.ui_mode = tilt", steps[5]);
		Assert.Contains("PlayerPrefs.ui_mode = steering", steps[6]);
	}

	[Fact]
	public void PlayOpensTheTrackListAndResetsItsScrollbar()
	{
		// wait 0.4 runs round(0.4 / 0.02) = 20 frames and wait 0.2 runs ten more, so the
		// scrollbar's reset from 1 to 0 must come after frame 20 and by frame 30.
		string[] steps = Play("Menu_Controller.challengeMODE\nMenu_Controller.play\nwait 0.4\nwait 0.2");
		Assert.Contains("Menu_Controller.track.out = True", steps[2]);
		Assert.DoesNotContain("scr.value", steps[3]);
		Assert.Contains("Menu_Controller.scr.value = 0", steps[4]);
	}

	[Fact]
	public void PlayWithALockedBusDoesNothing()
	{
		// Equal against the bare echo proves that play printed nothing at all while the locked
		// second bus is chosen.
		Assert.Equal("Menu_Controller.play\n", Last("Menu_Controller.careerMODE\nbus_selection.right\nMenu_Controller.play"));
	}

	[Fact]
	public void CareerRouteLoadsTheLevel()
	{
		// map_selection.q2 is step 4, and the scene-1 load it requests prints in the same piece.
		string[] steps = Play("Menu_Controller.careerMODE\nMenu_Controller.play\nmap_selection.right\nmap_selection.q2");
		Assert.Contains("Menu_Controller.map.out = True", steps[2]);
		Assert.Contains("PlayerPrefs.route = two", steps[4]);
		Assert.Contains("map_selection.load = shown", steps[4]);
		Assert.Contains("scene = 1", steps[4]);
		Assert.Contains("decide.b.position = (-152, 0.8, 242)", steps[4]);
		Assert.Contains("decide.s1 = shown", steps[4]);
	}

	[Fact]
	public void FreeRoamStoresWeatherTimeAndMap()
	{
		string[] steps = Play("Menu_Controller.freeMODE\nMenu_Controller.play\nfree.snowy\nfree.night\nfree.los");
		Assert.Contains("Menu_Controller.header = hidden", steps[2]);
		Assert.Contains("Menu_Controller.free.out = True", steps[2]);
		Assert.Contains("PlayerPrefs.wc = snowy", steps[3]);
		Assert.Contains("PlayerPrefs.dorn = night", steps[4]);
		Assert.Contains("PlayerPrefs.map = three", steps[5]);
		Assert.Contains("scene = 2", steps[5]);
		Assert.Contains("decide.snow = shown", steps[5]);
	}

	[Fact]
	public void ChallengeTrackLoadsSceneThree()
	{
		string step = Last("Menu_Controller.challengeMODE\nMenu_Controller.play\nMenu_Controller.ch_3");
		Assert.Contains("PlayerPrefs.track = three", step);
		Assert.Contains("scene = 3", step);
		Assert.Contains("decide.b.position = (330, 158, 596)", step);
		Assert.Contains("decide.s9 = shown", step);
	}

	[Fact]
	public void SettingsChoosers()
	{
		string[] steps = Play("Menu_Controller.settings\nsett_selection.sright\nsett_selection.uright\nsett_selection.tright\nMenu_Controller.sett_back");
		Assert.Contains("Menu_Controller.sett.out = True", steps[1]);
		Assert.Contains("PlayerPrefs.ui_mode = arrows", steps[2]);
		Assert.Contains("sett_selection.u2 = shown", steps[3]);
		Assert.Contains("sett_selection.t2 = shown", steps[4]);
		Assert.Contains("Menu_Controller.sett.out = False", steps[5]);
	}

	[Fact]
	public void SoundAndMusicToggles()
	{
		string[] steps = Play("Menu_Controller.soundOFF\nMenu_Controller.musicOFF\nMenu_Controller.soundON\nMenu_Controller.musicON");
		Assert.Contains("AudioListener.volume = 0", steps[1]);
		Assert.Contains("Menu_Controller.bg_music stopped x1", steps[2]);
		Assert.Contains("AudioListener.volume = 1", steps[3]);
		Assert.Contains("Menu_Controller.music_on = shown", steps[4]);
	}

	[Fact]
	public void AboutExitAndQuit()
	{
		string[] steps = Play("Menu_Controller.about\nMenu_Controller.about_back\nMenu_Controller.exi\nMenu_Controller.quit_no\nMenu_Controller.quit\nMenu_Controller.about");
		Assert.Contains("Menu_Controller.ab.out = True", steps[1]);
		Assert.Contains("Menu_Controller.ab.out = False", steps[2]);
		Assert.Contains("Menu_Controller.exit.out = True", steps[3]);
		Assert.Contains("Menu_Controller.exit.out = False", steps[4]);
		// Quit sets Application.quitting, and Run checks it before reading the next line, so the
		// last about is never echoed: the start plus five commands make 6 pieces.
		Assert.Equal(6, steps.Length);
	}

	[Fact]
	public void BackButtons()
	{
		string[] steps = Play("Menu_Controller.careerMODE\nMenu_Controller.busBack\nMenu_Controller.careerMODE\nMenu_Controller.play\nMenu_Controller.mapbusBack\nMenu_Controller.challengeMODE\nMenu_Controller.play\nMenu_Controller.track_back");
		Assert.Contains("Menu_Controller.cam.move = False", steps[2]);
		Assert.Contains("Menu_Controller.map.out = False", steps[5]);
		Assert.Contains("Menu_Controller.track.out = False", steps[8]);
	}

	[Fact]
	public void MenuReopensOnTheMapWithTheCoins()
	{
		// Steps: Paris1 is 1 to 3, play.go is 4, wait 1 is 5, Stop is 6 to 9 and conti is 10,
		// where scene 0 loads; the final wait at step 11 shows what the menu sets up afterwards.
		string[] steps = Play(Paris1 + "play.go\nwait 1\n" + Stop + "controls.conti\nwait 1");
		Assert.Contains("scene = 0", steps[10]);
		Assert.Contains("Menu_Controller.map.out = True", steps[10]);
		Assert.Contains("PlayerPrefs.rcc = not", steps[10]);
		Assert.Contains("Menu_Controller.coins.text = 1500", steps[11]);
		Assert.Contains("Menu_Controller.l1.intensity = 8", steps[11]);
		Assert.Contains("map_selection.p2 = hidden", steps[11]);
	}

	[Fact]
	public void FreeRoamLevelSetsUpWeather()
	{
		string[] steps = Play("Menu_Controller.freeMODE\nMenu_Controller.play\nfree.foggy\nfree.berlin\nplay.go\nwait 1");
		Assert.Contains("decide.b.position = (-52, 11.1, 322)", steps[4]);
		Assert.Contains("decide.b.rotation = (0, -180, 0)", steps[4]);
		Assert.Contains("RenderSettings.fog = True", steps[4]);
		Assert.Contains("decide.mp = hidden", steps[4]);
		Assert.Contains("controls.timer.text = 149", steps[6]);
	}

	[Fact]
	public void GoStartsTheLevel()
	{
		// The host disables controls until play takes it over, so the second of waiting in step 4
		// prints no timer; 0.1 s after go, step 6 shows 59.
		string[] steps = Play(Paris1 + "wait 1\nplay.go\nwait 0.1");
		Assert.DoesNotContain("timer", steps[4]);
		Assert.Contains("vibrate x1", steps[5]);
		Assert.Contains("play.tap = hidden", steps[5]);
		Assert.Contains("controls.timer.text = 59", steps[6]);
	}

	[Fact]
	public void CountdownVibratesHurriesAndFails()
	{
		// The waits end at 43.5, 45.5, 60.5 and 61.5 seconds after go. The newline after "x1"
		// stops a longer count such as x10 from matching.
		string[] steps = Play(Paris1 + "play.go\nwait 43.5\nwait 2\nwait 15\nwait 1");
		Assert.Contains("vibrate x", steps[5]);
		Assert.Contains("controls.hurry.hurry = True", steps[6]);
		Assert.Contains("controls.fail = shown", steps[7]);
		Assert.Contains("Time.timeScale = 0", steps[7]);
		Assert.Contains("Unity ad shown x1\n", steps[7]);
		Assert.DoesNotContain("ad shown", steps[8]);
	}

	[Fact]
	public void CareerFailsOnlyInCareerMode()
	{
		// wait 1001 runs the free-roam countdown below zero, and its text starts with "-". The
		// pieces are joined so that no step at all may mention fail.
		string[] steps = Play(FreeParis + "wait 1001\n" + string.Concat(System.Linq.Enumerable.Repeat("crashed.OnCollisionEnter crash\n", 11)));
		Assert.Contains("controls.timer.text = -", steps[5]);
		Assert.DoesNotContain("fail", string.Concat(steps));
	}

	[Fact]
	public void DrivingButtons()
	{
		string[] steps = Play(Paris1 + "play.go\ncontrols.reverseGEAR\ncontrols.headightsON\ncontrols.hornON\ncontrols.hornOFF");
		Assert.Contains("controls.ace_f.scale = (0, 0, 0)", steps[5]);
		Assert.Contains("controls.D_true = hidden", steps[5]);
		Assert.Contains("controls.Head_Lights = shown", steps[6]);
		Assert.Contains("controls.horn_sound played x1", steps[7]);
		Assert.Contains("controls.horn_sound stopped x1", steps[8]);
	}

	[Fact]
	public void IndicatorsBlinkAfterASecond()
	{
		// Step 5 presses left, step 6 (0.9 s) shows no light yet and step 7 (1.1 s in all) shows
		// it; steps 8 and 9 press left again and then double, and step 10 follows 1.1 s later.
		string[] steps = Play(Paris1 + "play.go\ncontrols.leftINDICATOR\nwait 0.9\nwait 0.2\ncontrols.leftINDICATOR\ncontrols.doubleINDICATOR\nwait 1.1");
		Assert.DoesNotContain("intensity", steps[6]);
		Assert.Contains("controls.left.intensity = 5", steps[7]);
		Assert.Contains("controls.Dou_false = hidden", steps[10]);
		Assert.Contains("controls.right.intensity = 5", steps[10]);
	}

	[Fact]
	public void SecondIndicatorPressStopsIt()
	{
		// After the second press at step 7, step 8 turns the light off and step 9 shows no further
		// change.
		string[] steps = Play(Paris1 + "play.go\ncontrols.rightINDICATOR\nwait 1.1\ncontrols.rightINDICATOR\nwait 2\nwait 2");
		Assert.Contains("controls.right.intensity = 5", steps[6]);
		Assert.Contains("controls.right.intensity = 0", steps[8]);
		Assert.DoesNotContain("indicator", steps[9]);
	}

	[Fact]
	public void PauseMenu()
	{
		// Tick takes deltaTime = 0.02 × timeScale from each scaled timer, so with timeScale 0
		// nothing runs and step 7 prints only its echo. restart reloads scene 1 at step 9, and
		// menu loads scene 0 at step 12.
		string[] steps = Play(Paris1 + "play.go\nwait 1\ncontrols.pause\nwait 2\ncontrols.resume\ncontrols.restart\nplay.go\nwait 0.1\ncontrols.menu");
		Assert.Contains("controls.pause_panel = shown", steps[6]);
		Assert.Contains("interstitial shown x1", steps[6]);
		Assert.Contains("Time.timeScale = 0", steps[6]);
		Assert.Equal("wait 2\n", steps[7]);
		Assert.Contains("controls.pause_panel = hidden", steps[8]);
		Assert.Contains("scene = 1", steps[9]);
		Assert.Contains("scene = 0", steps[12]);
	}

	[Fact]
	public void BusStopRewardsAndUnlocks()
	{
		// Step 5 fires the check trigger without check1, so the doors stay shut; Stop then fills
		// steps 6 to 9.
		string[] steps = Play(Paris1 + "play.go\ncheck.OnTriggerStay\n" + Stop + "wait 1");
		Assert.DoesNotContain("door_open", steps[5]);
		Assert.Contains("check.door_open = shown", steps[7]);
		Assert.Contains("check.pp = shown", steps[8]);
		Assert.Contains("PlayerPrefs.cx = 1500", steps[9]);
		Assert.Contains("check.pop_1000.points1 = True", steps[9]);
		Assert.Contains("PlayerPrefs.pr2 = open", steps[9]);
		Assert.Contains("check.pass = shown", steps[10]);
		Assert.Contains("Unity ad shown x1", steps[10]);
		// In this run step 8 is Stop's wait; with 2000 saved before the start, the test expects a
		// total of 3000.
		Assert.Contains("PlayerPrefs.cx = 3000", Play(Paris1 + "play.go\n" + Stop, 2000)[8]);
	}

	[Fact]
	public void EleventhCrashFailsACareerLevel()
	{
		// The eleven crashes are steps 5 to 15: the tenth (14) must not fail and the eleventh (15)
		// must. The road-tagged collision at step 16 clears the crash flag.
		string[] steps = Play(Paris1 + "play.go\n" + string.Concat(System.Linq.Enumerable.Repeat("crashed.OnCollisionEnter crash\n", 11)) + "crashed.OnCollisionEnter road");
		Assert.Contains("crashed.crash.crash = True", steps[5]);
		Assert.Contains("crashed.cra played x1", steps[5]);
		Assert.DoesNotContain("fail", steps[14]);
		Assert.Contains("crashed.fail = shown", steps[15]);
		Assert.Contains("crashed.crash.crash = False", steps[16]);
	}

	[Fact]
	public void LeavingTheRoadFailsAfterTenSeconds()
	{
		// The road is left at step 5; after 8.5 s the counter reads 1, and 0.6 s later (9.1 s in
		// all) the level fails.
		string[] steps = Play(FreeParis + "crashed.OnTriggerExit track\nwait 8.5\nwait 0.6");
		Assert.Contains("crashed.dis = shown", steps[5]);
		Assert.Contains("log out x1", steps[5]);
		Assert.Contains("crashed.tex.text = 1", steps[6]);
		Assert.Contains("crashed.fail = shown", steps[7]);
	}

	[Fact]
	public void ReturningToTheRoadRefillsTheCountdown()
	{
		// The second exit at step 9 starts the count again: 8.5 s after it the counter reads 1
		// with no fail, although 13.6 s have passed since the first exit.
		string[] steps = Play(FreeParis + "crashed.OnTriggerExit track\nwait 5\ncrashed.OnTriggerEnter track\nwait 0.1\ncrashed.OnTriggerExit track\nwait 8.5");
		Assert.Contains("crashed.dis = hidden", steps[7]);
		Assert.Contains("crashed.tex.text = 1", steps[10]);
		Assert.DoesNotContain("fail", steps[10]);
	}

	[Fact]
	public void AdsShowOnMenuTaps()
	{
		string step = Last("Menu_Controller.challengeMODE");
		Assert.Contains("Unity ad shown x1", step);
		Assert.Contains("interstitial shown x1", step);
	}

	[Fact]
	public void HighwayRoutesStartTheirOwnLevelAndUnlock()
	{
		// map_selection.left wraps the map to five, and hh2 loads the level at step 4. With go at
		// 5 and wait 1 at 6, Stop fills 7 to 10, so the reward lands in step 10. The second Play
		// is a separate program, so h3 starts from fresh prefs.
		string[] steps = Play("Menu_Controller.careerMODE\nMenu_Controller.play\nmap_selection.left\nmap_selection.hh2\nplay.go\nwait 1\n" + Stop);
		Assert.Contains("decide.b.position = (-326, 10.9, 190)", steps[4]);
		Assert.Contains("decide.s2 = shown", steps[4]);
		Assert.Contains("controls.timer.text = 349", steps[6]);
		Assert.Contains("PlayerPrefs.hr2 = open", steps[10]);
		steps = Play("Menu_Controller.careerMODE\nMenu_Controller.play\nmap_selection.left\nmap_selection.h3\nplay.go\nwait 1");
		Assert.Contains("decide.b.position = (-326, 10.9, 190)", steps[4]);
		Assert.Contains("decide.s4 = shown", steps[4]);
		Assert.Contains("controls.timer.text = 399", steps[6]);
	}

	[Fact]
	public void BerlinStopsOpenTheNextRoutes()
	{
		const string Berlin = "Menu_Controller.play\nmap_selection.right\nmap_selection.right\nmap_selection.right\n";
		// Each Berlin block is four commands. The first run uses steps 6 to 12 and the second 17
		// to 23. After the second conti reloads the menu, step 24 gives its scripts one frame to
		// update the map's marks.
		string[] steps = Play("Menu_Controller.careerMODE\n" + Berlin + "map_selection.n1\nplay.go\n" + Stop + "controls.conti\n" + Berlin + "map_selection.n2\nplay.go\n" + Stop + "controls.conti\nwait 0.1");
		Assert.Contains("PlayerPrefs.br2 = open", steps[11]);
		Assert.Contains("PlayerPrefs.br3 = open", steps[22]);
		Assert.Contains("map_selection.b2 = hidden", steps[24]);
		Assert.Contains("map_selection.b3 = hidden", steps[24]);
	}

	[Fact]
	public void ChallengeTrackFourUnlocksNoRoute()
	{
		// Only what the whole run printed matters here, so the pieces are joined.
		string output = string.Concat(Play("Menu_Controller.challengeMODE\nMenu_Controller.play\nMenu_Controller.ch_4\nplay.go\n" + Stop));
		Assert.Contains("PlayerPrefs.cx = 1500", output);
		Assert.DoesNotContain("lr3", output);
	}

	[Fact]
	public void RewardBandsIncludeTheirLowerEdges()
	{
		// Paris route one gives 60 seconds; the reward is paid a second after check.open.
		string[][] bands = { new[] { "49.5", "750", "pop_250.points" }, new[] { "48.5", "1000", "pop_500.points5" }, new[] { "38.5", "1250", "pop_750.points7" }, new[] { "33.5", "1500", "pop_1000.points1" } };
		// Last starts a new program for each band, so totals never carry over from one band to the
		// next.
		foreach (string[] band in bands)
		{
			// The band's wait comes between go and the stop, which shortens the time left when the
			// reward is paid.
			string step = Last(Paris1 + "play.go\nwait " + band[0] + "\n" + Stop);
			Assert.Contains("PlayerPrefs.cx = " + band[1], step);
			Assert.Contains("check." + band[2] + " = True", step);
		}
	}
}
