/*
 * Drives the main menu scene the way a player would, through the shared Play helpers. Each test
 * seeds PlayerPrefs, calls Menu(), which loads "main" and runs the host for 0.1 seconds, then
 * sends commands through Do. It then checks scene objects, saved prefs and the captured console
 * log. Tests rely on Play's constructor, which calls Program.Begin and resets the game's statics,
 * and they run one at a time because PlayerPrefs, Host and the console are shared. Several tests
 * start the menu twice to see what a later start keeps from the first.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuStartUnlocksThemeOneAndReadsTheSavedChoices()
	{
		// The saved SFX value 1 must show as "OFF" in the sfx list, and CAR_TAG 3 must come back
		// as mainmenu.carID.
		PlayerPrefs.SetInt("SFX", 1);
		PlayerPrefs.SetInt("CAR_TAG", 3);
		Screen.width = 1000;
		Menu();
		// On a fresh save the menu itself unlocks theme 1 (T1) and its first level (1_1), while
		// theme 2 keeps its lock shown.
		Assert.Equal(1, PlayerPrefs.GetInt("T1", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("1_1", 0));
		Assert.Equal("OFF", Get<UIPopupList>("sfx").value);
		Assert.Equal(1, PlayerPrefs.GetInt("RTS", 0));
		Assert.Equal(3, mainmenu.carID);
		Assert.False(Obj("lock1").activeSelf);
		Assert.True(Obj("lock2").activeSelf);
	}

	[Theory]
	[InlineData(SystemLanguage.Turkish, "Turkish")]
	[InlineData(SystemLanguage.Unknown, "English")]
	public void FirstStartFollowsTheSystemLanguageAndLaterStartsKeepIt(SystemLanguage system, string language)
	{
		// The first start copies the system language, with Unknown falling back to English. The
		// second start runs under German but keeps the language chosen on the first start.
		Application.systemLanguage = system;
		Menu();
		Assert.Equal(language, Localization.language);
		Application.systemLanguage = SystemLanguage.German;
		Menu();
		Assert.Equal(language, Localization.language);
	}

	[Fact]
	public void ThemesOpenFromProgress()
	{
		// Finishing levels 1 to 64 of theme 1 leaves T2 at 0. Only after 1_65 is also set does the
		// next start open T2 and its first level 2_1 and hide lock2.
		for (int level = 1; level <= 64; level++)
			PlayerPrefs.SetInt("1_" + level, 1);
		PlayerPrefs.SetInt("T1", 1);
		Menu();
		Assert.Equal(0, PlayerPrefs.GetInt("T2", 0));
		PlayerPrefs.SetInt("1_65", 1);
		Menu();
		Assert.Equal(1, PlayerPrefs.GetInt("T2", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("2_1", 0));
		Assert.False(Obj("lock2").activeSelf);
	}

	[Fact]
	public void ThemeChoiceOpensTheLevelSelectUnlessLocked()
	{
		Menu();
		// Theme 2 is still locked, so clicking it opens nothing. Theme 1 opens the level select,
		// and the 0.5 s wait lets its fade reach alpha 1. ATM records the chosen theme.
		Do("click theme2");
		Assert.False(Active("levelSelect"));
		Do("click theme1", "wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("ATM", 0));
		Assert.True(Active("page1"));
		Assert.False(Active("pan_first"));
		Assert.Equal("baidian", Get<UISprite>("dot1").spriteName);
		Assert.Equal(1f, Get<TweenAlpha>("levelSelect").value);
	}

	[Fact]
	public void ArrowsTurnThePagesAndHideAtTheEnds()
	{
		Menu();
		// btn_play also opens the level select on page 1. Each arrow click moves one page, so page
		// 5 is four right clicks away. The arrow for a direction hides when no page is left that
		// way.
		Do("click btn_play", "click btn_levelR");
		Assert.True(Active("page2"));
		Assert.False(Active("page1"));
		Assert.True(Active("btn_levelL"));
		Assert.Equal("baidian", Get<UISprite>("dot2").spriteName);
		Assert.Equal("hui dian", Get<UISprite>("dot1").spriteName);
		Do("click btn_levelR", "click btn_levelR", "click btn_levelR");
		Assert.True(Active("page5"));
		Assert.False(Active("btn_levelR"));
		// The button named "70" sits on page 5, the last page.
		Assert.Equal("70", Text("70", "Label"));
		Do("click btn_levelL", "click btn_levelL", "click btn_levelL", "click btn_levelL");
		Assert.True(Active("page1"));
		Assert.False(Active("btn_levelL"));
		// Closing waits 0.5 s for the panel to fade out before pan_first is checked.
		Do("click btn_closeLevels", "wait 0.5");
		Assert.False(Active("levelSelect"));
		Assert.True(Active("pan_first"));
	}

	/// <summary>
	/// Reads the label of a named child under the object, unlike Play.Text, which reads the
	/// object's own label.
	/// </summary>
	static string Text(string button, string child)
	{
		return Obj(button).transform.FindChild(child).GetComponent<UILabel>().text;
	}

	[Fact]
	public void LevelButtonsShowTheirLockAndLoadTheirLevel()
	{
		// Only level 2 is marked done, yet level 1 still counts as open. Level 3 shows the
		// "guanka2" sprite, and clicking it leaves the scene at "main".
		PlayerPrefs.SetInt("1_2", 1);
		Menu();
		Do("click theme1");
		// Level numbers are shown with two digits.
		Assert.Equal("01", Text("1", "Label"));
		Assert.Equal("guanka2", Obj("3").transform.FindChild("Sprite").GetComponent<UISprite>().spriteName);
		Do("click 3");
		Assert.Equal("main", Host.loadedScene);
		// Host.Click followed by a single Host.Frame lets the test see loaderBack active before
		// the level scene replaces the menu.
		Host.Click(Obj("2"));
		Assert.True(Active("loaderBack"));
		Host.Frame();
		// Level 2 of theme 1 loads scene T1_L01, while ALV, the log and levelLabel report level 2.
		Assert.Equal("T1_L01", Host.loadedScene);
		Assert.Equal(2, levelButton.theLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("ALV", 0));
		Assert.Contains("LV T1_L02", Log);
		Do("wait 0.1");
		Assert.Equal("Level 02", Text("levelLabel"));
		// The spawned car must stand at x 0.4, compared to 3 decimal places.
		Assert.Equal(0.4f, Obj("car1(Clone)").transform.position.x, 3);
	}

	[Fact]
	public void OtherThemesLoadTheirOwnScene()
	{
		PlayerPrefs.SetInt("T2", 1);
		PlayerPrefs.SetInt("2_1", 1);
		Menu();
		// A theme other than 1 loads its own scene, named T<theme>_L<level>.
		Do("click theme2", "click 1");
		Assert.Equal("T2_L01", Host.loadedScene);
		Assert.NotNull(Obj("car1(Clone)"));
	}

	[Fact]
	public void FastStartOpensTheLastLevelPlayed()
	{
		Menu();
		// On a fresh save, fast start falls back to theme 1, level 1. FastStart then seeds ATM 3
		// and ALV 5, so the same button loads T3_L05.
		Do("click btn_fast", "wait 0.1");
		Assert.Equal("T1_L01", Host.loadedScene);
		Assert.NotNull(Obj("car1(Clone)"));
		Assert.Equal("Level 01", Text("levelLabel"));
		FastStart(3, 5);
		Assert.Equal("T3_L05", Host.loadedScene);
		Assert.Equal("Level 05", Text("levelLabel"));
	}

	[Fact]
	public void GarageCyclesTheCarsAndEquips()
	{
		// MYCAR4 at 20 makes car 4 owned. The garage opens on the equipped car 0, and moving right
		// shows a car that is not yet owned.
		PlayerPrefs.SetInt("MYCAR4", 20);
		Menu();
		Do("click btn_garage");
		Assert.Equal("Beetle", Text("carName"));
		Assert.Equal("EQUIPED", Text("btn_equip", "label"));
		Assert.NotNull(Obj("garage_car1(Clone)"));
		Do("click btn_right");
		Assert.Equal("Hot Rod", Text("carName"));
		Assert.True(Active("btn_buy"));
		Assert.False(Active("btn_equip"));
		// Two left clicks from car 1 wrap past the first car to the car that equipping saves as
		// CAR_TAG 4.
		Do("click btn_left", "click btn_left");
		Assert.Equal("Six Wheeler", Text("carName"));
		Assert.Equal("baidian", Get<UISprite>("star5").spriteName);
		Assert.True(Active("btn_equip"));
		Assert.Equal("EQUIP", Text("btn_equip", "label"));
		Do("click btn_equip");
		Assert.Equal(4, PlayerPrefs.GetInt("CAR_TAG", 0));
		Assert.Equal("EQUIPED", Text("btn_equip", "label"));
		Do("click btn_closeGarage");
		Assert.True(Active("pan_first"));
		Assert.False(Active("pan_selectCar"));
	}

	[Fact]
	public void VideoViewsUnlockACarAndLockTheButtonForAMinute()
	{
		Menu();
		// Car 1 starts at 0/20 views. One video counts a view in MYCAR1, starts a countdown under
		// a minute and disables btn_buy, so the second click adds nothing.
		Do("click btn_garage", "click btn_right", "wait 0.1");
		Assert.Equal("0/20", Text("des"));
		Do("click btn_buy");
		Assert.Contains("Unity Ads: video shown", Log);
		Assert.Equal(1, PlayerPrefs.GetInt("MYCAR1", 0));
		Assert.StartsWith("00:00:5", Text("timeleft"));
		Assert.False(Get<UIButton>("btn_buy").isEnabled);
		Do("click btn_buy");
		Assert.Equal(1, PlayerPrefs.GetInt("MYCAR1", 0));
	}

	[Fact]
	public void TheTwentiethViewSwapsBuyForEquipAndTheTwentyFirstLocksForADay()
	{
		// MYCAR1 at 19 reaches 20 with this view, which swaps btn_buy for btn_equip. WATCHTIMES at
		// 20 resets to 0 and sets nextBonusDate.
		PlayerPrefs.SetInt("MYCAR1", 19);
		PlayerPrefs.SetInt("WATCHTIMES", 20);
		Menu();
		Do("click btn_garage", "click btn_right", "click btn_buy");
		Assert.Equal(20, PlayerPrefs.GetInt("MYCAR1", 0));
		Assert.False(Active("btn_buy"));
		Assert.True(Active("btn_equip"));
		Assert.Equal(0, PlayerPrefs.GetInt("WATCHTIMES", -1));
		Do("click btn_equip");
		Assert.Equal(0, PlayerPrefs.GetInt("CAR_TAG", 0));
		// nextBonusDate is compared with UtcNow, and the range allows two minutes against a full
		// day of 1440 minutes.
		TimeSpan left = DateTime.Parse(PlayerPrefs.GetString("nextBonusDate", "")) - DateTime.UtcNow;
		Assert.InRange(left.TotalMinutes, 1438, 1440);
	}

	[Fact]
	public void MenuSettingsSaveTheChoices()
	{
		Menu();
		// Opening the settings shows an interstitial. Each choice is then stored as an index: OFF,
		// Right, Tilt and size 1 each save 1. The chosen size button is shown at full alpha and
		// the other at 0.5.
		Do("click btn_setting");
		Assert.Contains("AdMob interstitial", Log);
		Do("select sfx OFF", "select controlStyle Right", "select controlSelect Tilt", "click btn_size1");
		Assert.Equal(1, PlayerPrefs.GetInt("SFX", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("ANCHOR", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("CONTROL", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("WSIZE", 0));
		Assert.Equal(1f, Get<UISprite>("btn_size1").alpha);
		Assert.Equal(0.5f, Get<UISprite>("btn_size2").alpha);
		Do("click btn_closeSetting", "wait 0.5");
		Assert.False(Active("settings"));
	}

	[Fact]
	public void QualityIsSavedFromTheThirdChangeAndReloadsTheMenu()
	{
		Menu();
		// Choosing High stores quality index 2 and reloads main. After settings are reopened, both
		// the engine level and the popup show High.
		Do("click btn_setting", "select quality High");
		Assert.Equal(2, PlayerPrefs.GetInt("QUALITY", 0));
		// Searching only after the interstitial line keeps the earlier "Loaded scene main" from
		// Menu() from matching.
		Assert.Contains("Loaded scene main", Log.Substring(Log.IndexOf("AdMob interstitial")));
		Do("click btn_setting", "wait 0.1");
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.Equal("High", Get<UIPopupList>("quality").value);
	}

	[Fact]
	public void UpdateCheckShowsTheMessageOfANewerVersion()
	{
		// Binding port 0 makes the system pick a free port. The port is then released so the
		// update server can take it.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		string server = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/update-server/server.py");
		using (Process process = Process.Start(new ProcessStartInfo("python3", server + " " + port) { RedirectStandardError = true })) {
			try {
				// Polls up to 100 times at 50 ms, about 5 seconds, until the server accepts
				// connections.
				for (int i = 0; i < 100 && !Listening(port); i++)
					System.Threading.Thread.Sleep(50);
				// Routing HttpClient through the local server makes it answer the menu's update
				// request, so the message box appears.
				HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
				Menu();
				Assert.True(Active("messageBox"));
				Assert.Equal("A new version is out. Update now for new levels!", Text("message"));
				Do("click btn_updateGo");
				Assert.False(Active("messageBox"));
				Assert.Contains("OpenURL market://details?id=com.obsaren.parking_cardriver4", Log);
				// On the next start the update message follows the Turkish system language.
				Application.systemLanguage = SystemLanguage.Turkish;
				Menu();
				Assert.StartsWith("Yeni surum", Text("message"));
				Do("click btn_updateClose");
				Assert.False(Active("messageBox"));
				Application.LoadLevel("main");
				// Raising bundleVersion before the first frame makes the app count as up to date,
				// so no message shows.
				Obj("autoUpdate").GetComponent<autoUpdate>().bundleVersion = 11;
				Host.Run(0.1f);
				Assert.False(Active("messageBox"));
			} finally {
				// Killing the server in finally stops it even when an assertion fails.
				process.Kill();
			}
		}
	}

	/// <summary>
	/// A connection that opens means the server is ready, and a SocketException means it is not
	/// yet.
	/// </summary>
	static bool Listening(int port)
	{
		try {
			using (TcpClient client = new TcpClient("127.0.0.1", port))
				return true;
		} catch (SocketException) {
			return false;
		}
	}

	[Fact]
	public void FailedUpdateFetchShowsNothingAndRaisesNothing()
	{
		// Play's constructor points the proxy at port 9, where nothing listens, so the request
		// fails without a message box or a logged exception.
		Menu();
		Assert.False(Active("messageBox"));
		Assert.DoesNotContain("Exception", Log);
	}

	[Fact]
	public void ExitQuitsAndTheOtherGameOpensItsStorePage()
	{
		Menu();
		Do("click btn_exit", "click btn_other");
		Assert.Contains("Application.Quit", Log);
		Assert.Contains("OpenURL market://details?id=com.obsaren.cardriver3", Log);
	}

	[Fact]
	public void ShowroomShowsACarAndSwapsTheLightmaps()
	{
		Menu();
		// The showroom car is placed under Garage. Every 5 seconds car01 and car02 take turns, and
		// each one brings its own lightmap.
		Assert.Equal("Garage", Obj("garage_car2(Clone)").transform.parent.name);
		Assert.True(Active("car01"));
		Assert.False(Active("car02"));
		Assert.Equal("car01_lightmap", LightmapSettings.lightmaps[0].lightmapFar.name);
		Do("wait 5");
		Assert.True(Active("car02"));
		Assert.Equal("car02_lightmap", LightmapSettings.lightmaps[0].lightmapFar.name);
		Assert.Equal(0.5f, Get<MeshRenderer>("car02").lightmapTilingOffset.x);
		Do("wait 5");
		Assert.True(Active("car01"));
		Do("wait 5");
		Assert.True(Active("car02"));
	}

	[Fact]
	public void F10SavesANamedScreenshot()
	{
		Menu();
		Do("key F10");
		// 18 is the length of "Screenshot saved: ". The saved name carries a date and time stamp
		// and is deleted after the check.
		string name = Log.Substring(Log.IndexOf("Screenshot saved: ") + 18).Split('\n')[0].Trim();
		Assert.Matches(@"^Screenshot \d{4}-\d\d-\d\d \d\d-\d\d-\d\d\.png$", name);
		Assert.True(File.Exists(name));
		File.Delete(name);
	}
}
