/*
 * Plays the driving game's levels without a renderer and checks what controls, collisions and
 * menus do to the scene and to saved PlayerPrefs. Tests store settings such as CAR_TAG, CONTROL,
 * ANCHOR or ESCAPE before calling Level or FastStart, then pass scripted steps to Do: touches at
 * screen positions, clicks, keys, axes, tilts, hits, trigger entries and waits. Results are read
 * back through Obj, Get, Text and Active, and through Host.loadedScene. Horizontal positions are
 * checked against the stub's 1280-wide screen.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Wheel colliders are named collider_ followed by a wheel code such as FL, RR or, on the
	/// six-wheeler, RL2.
	/// </summary>
	static WheelCollider Wheel(string name) { return Get<WheelCollider>("collider_" + name); }

	[Fact]
	public void LevelLoadBuildsTheLevelAroundTheEquippedCar()
	{
		PlayerPrefs.SetInt("CAR_TAG", 2);
		PlayerPrefs.SetInt("ANCHOR", 1);
		Level();
		// With CAR_TAG 2 the clone is car3, one above the stored tag; the other tests here find
		// car1(Clone).
		GameObject car = Obj("car3(Clone)");
		Assert.Equal(-8f, car.transform.position.z);
		Assert.Same(car.GetComponent<MeshRenderer>().materials[0], levelControl.Instance.carBody1);
		Assert.NotNull(Obj("finish"));
		Assert.NotNull(Obj("T1(Clone)"));
		Assert.NotNull(Obj("cevre(Clone)"));
		Assert.Equal("Level 01", Text("levelLabel"));
		Assert.NotNull(Obj("DontDestroySound"));
		Assert.Equal(LightShadows.Hard, Get<Light>("Light").shadows);
		// 1280 × (1 − 0.035) = 1235.2, so the pause button's x lies 3.5 percent of the screen
		// width in from the right edge.
		Assert.Equal(1280f * (1 - 0.035f), Obj("btn_pause").transform.position.x, 2);
		Do("click btn_pause", "click btn_restart", "wait 0.1");
		Assert.Contains("Var", Log);
	}

	[Fact]
	public void GasBrakeAndGearDriveTheWheels()
	{
		Level(1, 0.5f);
		// 1203,40 is the gas pedal, whose sprite reads gaz_click below; 0.1 s after the touch the
		// wheels still hold 30 of brake and no torque, and only after a further second do all four
		// get 15.
		Do("touch began 1203 40", "wait 0.1");
		Assert.Equal(0f, Wheel("FL").motorTorque);
		Assert.Equal(30f, Wheel("FL").brakeTorque);
		Do("wait 1");
		foreach (string w in new[] { "FL", "FR", "RL", "RR" })
			Assert.Equal(15f, Wheel(w).motorTorque);
		Assert.Equal("gaz_click", Get<UISprite>("gaz").spriteName);
		Assert.Equal("fren_norm", Get<UISprite>("fren").spriteName);
		Assert.Equal(0f, Wheel("RR").brakeTorque);
		Assert.True(Get<AudioSource>("car1(Clone)").isPlaying);
		Assert.Equal(0.4f, Obj("wheel_FL").transform.position.y, 3);
		float pitch = Get<AudioSource>("car1(Clone)").pitch;
		Quaternion still = Obj("wheel_FL").transform.localRotation;
		// The gas touch is still held, so the gear click alone turns the same pedal into −15 of
		// torque.
		Do("click gear", "wait 0.1");
		Assert.Equal(-15f, Wheel("FR").motorTorque);
		Assert.True(Active("reverseLight"));
		// Pitch and wheel rotation were captured before this step, so these checks show that after
		// spin 300 the pitch has risen and the wheel mesh has turned while front-right torque
		// reads 0.
		Do("spin 300", "wait 0.1");
		Assert.Equal(0f, Wheel("FR").motorTorque);
		Assert.True(Get<AudioSource>("car1(Clone)").pitch > pitch);
		Assert.NotEqual(still, Obj("wheel_FL").transform.localRotation);
		// After the release, a touch at 973,40 is the brake pedal, which also lights brakeLight
		// and swaps the pedal sprite.
		Do("release", "touch began 973 40", "wait 0.1");
		Assert.Equal(30f, Wheel("RL").brakeTorque);
		Assert.True(Active("brakeLight"));
		Assert.Equal("fren_click", Get<UISprite>("fren").spriteName);
		// The six-wheeler brakes on its extra rear wheels too.
		PlayerPrefs.SetInt("CAR_TAG", 4);
		Level();
		Assert.Equal(30f, Wheel("RL2").brakeTorque);
		Assert.Equal(30f, Wheel("RR2").brakeTorque);
	}

	[Fact]
	public void InTheEditorKeysAndAxesDrive()
	{
		Level();
		Application.platform = RuntimePlatform.WindowsEditor;
		// A Horizontal axis of −1 steers to −25, and Space brakes with the same 30 as the touch
		// pedal.
		Do("axis Vertical 1", "axis Horizontal -1", "wait 0.1");
		Assert.Equal(15f, Wheel("RR").motorTorque);
		Assert.Equal(-25f, Wheel("FL").steerAngle);
		Do("key Space down", "wait 0.1");
		Assert.Equal(30f, Wheel("FL").brakeTorque);
	}

	[Fact]
	public void DraggingTheWheelSteersUpTo45AndLettingGoCentresIt()
	{
		Level();
		// The drag starts at 192,180 and first moves 70 pixels right; each of the 30 steps then
		// turns 20 degrees around 192,180 on a 70-pixel circle, e.g. step 1 at about 257.8,203.9,
		// for 600 degrees in all, far past 45.
		Do("touch began 192 180", "touch moved 262 180");
		for (int step = 1; step <= 30; step++) {
			float a = step * 20f * Mathf.Deg2Rad;
			Do("touch moved " + (192 + 70 * Mathf.Cos(a)) + " " + (180 + 70 * Mathf.Sin(a)));
		}
		Do("wait 0.1");
		direksiyon_v1 wheel = Get<direksiyon_v1>("direksiyonControl");
		// Abs leaves the sign of the clamped angle unchecked; the front-left collider must match
		// it exactly.
		Assert.Equal(45f, System.Math.Abs(wheel.difAngle));
		Assert.Equal(wheel.difAngle, Wheel("FL").steerAngle);
		Do("release", "wait 1");
		Assert.Equal(0f, wheel.difAngle);
	}

	[Fact]
	public void TiltAndButtonControlsSteer()
	{
		// CONTROL picks the steering input, 1 for tilt with the wheel hidden and 2 for left and
		// right buttons; each Level call starts with the value stored just before it.
		PlayerPrefs.SetInt("CONTROL", 1);
		Level();
		Assert.False(Active("wheel"));
		Do("tilt 0.5", "wait 0.1");
		Assert.Equal(30f, Get<direksiyon_v1>("direksiyonControl").difAngle, 3);
		PlayerPrefs.SetInt("CONTROL", 2);
		Level();
		Assert.True(Active("LeftRightButtons"));
		// Held for three seconds, the button at 286,173 brings the angle within a degree of 45 and
		// the one at 86,173 within a degree of −45.
		Do("touch began 286 173", "wait 3");
		Assert.InRange(Get<direksiyon_v1>("direksiyonControl").difAngle, 44f, 45f);
		Do("release", "touch began 86 173", "wait 3");
		Assert.InRange(Get<direksiyon_v1>("direksiyonControl").difAngle, -45f, -44f);
	}

	[Fact]
	public void ControlsFollowTheSavedLayout()
	{
		PlayerPrefs.SetInt("ANCHOR", 1);
		PlayerPrefs.SetInt("WSIZE", 1);
		Level();
		// With ANCHOR 1 the wheel sits at 1088 = 0.85 × 1280 and the gas pedal at 76.8 = 0.06 ×
		// 1280; WSIZE 1 gives the 200-wide wheel texture.
		Assert.Equal(1088f, Obj("wheel").transform.position.x, 2);
		Assert.Equal(76.8f, Obj("gaz").transform.position.x, 2);
		Assert.Equal(200, Get<UISprite>("wheelTexture").width);
		Do("click gear");
		Assert.Equal("vites_r", Get<UISprite>("gear").spriteName);
		Do("click gear");
		Assert.Equal("vites_d", Get<UISprite>("gear").spriteName);
	}

	[Fact]
	public void CameraFollowsTheCarAndStepsThroughItsViews()
	{
		Level(1, 1f);
		// With the car moved to 10,0.5,5, the camera settles about 16.4 above and 7 behind it, the
		// same height and distance that the eighth camera click brings back.
		Do("move car1(Clone) 10 0.5 5", "wait 3");
		Assert.True((Obj("cam").transform.position - new Vector3(10, 16.9f, -2f)).magnitude < 0.5f);
		CarSmoothFollow follow = Get<CarSmoothFollow>("cam");
		Do("click btn_camera");
		Assert.Equal(1, PlayerPrefs.GetInt("CAMIINDEX", 0));
		Assert.Equal(5f, follow.distance);
		for (int i = 0; i < 7; i++)
			Do("click btn_camera");
		Assert.Equal(7f, follow.distance);
		Assert.Equal(16.4f, follow.height);
		// eulerAngles runs from 0 to 360, so a z of 330 to 335 is a roll of −30 to −25 degrees.
		Do("tilt 0.5", "wait 2");
		Assert.InRange(Obj("Main Camera").transform.eulerAngles.z, 330f, 335f);
	}

	[Fact]
	public void CrashShowsThePanelOnceAndBlinksTheObstacle()
	{
		Level();
		// Clearing the log drops the level-load output, so the interstitial entry must come from
		// the crash.
		ClearLog();
		Do("hit car1(Clone) probe");
		Assert.Contains("AdMob interstitial", Log);
		Assert.False(Active("playScreen"));
		Assert.True(Active("crashPanel"));
		AudioSource crash = Get<AudioSource>("LevelManager");
		Assert.True(crash.isPlaying);
		// The hit obstacle shows a material named blink, and 0.35 s later its own material is
		// back, named with the (Instance) suffix.
		Assert.Equal("blink", Get<MeshRenderer>("probe").material.name);
		Do("wait 0.35");
		Assert.Equal("probe (Instance)", Get<MeshRenderer>("probe").material.name);
		// Stopping the crash sound first lets the second hit show that no second crash is handled:
		// the sound stays silent.
		crash.Stop();
		Do("hit car1(Clone) probe");
		Assert.False(crash.isPlaying);
	}

	[Fact]
	public void FinishUnlocksTheNextLevelAndStopsTheCar()
	{
		Level();
		// Finishing theme 1 level 1 stores ALV 2 and the key 1_2, in theme_level form, and holds
		// the car with 20 of brake torque against the pedal's 30.
		Do("enter car1(Clone) finish", "wait 0.1");
		Assert.True(Active("successPanel"));
		Assert.Equal(2, PlayerPrefs.GetInt("ALV", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("1_2", 0));
		Assert.Equal(20f, Wheel("FL").brakeTorque);
	}

	[Fact]
	public void NextRestartAndMainLeaveTheLevel()
	{
		// FastStart takes a theme and a level; restart keeps the level number whether reached from
		// the success, pause or crash panel, while next adds one.
		FastStart(1, 3);
		Do("enter car1(Clone) finish", "click btn_restart", "wait 0.5");
		Assert.Equal("Level 03", Text("levelLabel"));
		Do("enter car1(Clone) finish", "click btn_next", "wait 0.5");
		Assert.Equal("Level 04", Text("levelLabel"));
		Do("click btn_pause", "click btn_restart", "wait 0.5");
		Assert.Equal("Level 04", Text("levelLabel"));
		Do("hit car1(Clone) probe", "click btn_restart", "wait 0.1");
		Assert.Equal("Level 04", Text("levelLabel"));
		Do("click btn_pause", "click btn_main", "wait 0.1");
		Assert.Equal("main", Host.loadedScene);
		// Leaving for the main menu removes DontDestroySound, which the level load creates.
		Assert.Null(Obj("DontDestroySound"));
		FastStart(6, 70);
		Do("enter car1(Clone) finish", "click btn_restart");
		// Scene names join T, the theme, _L and a two-digit level, so theme 6 level 70 is T6_L70.
		Assert.Equal("T6_L70", Host.loadedScene);
	}

	[Theory]
	[InlineData(6, 70, "7_1", "T7_L01")]
	[InlineData(7, 69, "7_70", "T7_L70")]
	[InlineData(7, 70, "7_71", "main")]
	public void NextAfterTheLastLevelsGoesOnOrToTheMenu(int theme, int level, string unlocked, string scene)
	{
		FastStart(theme, level);
		Do("enter car1(Clone) finish", "click btn_next");
		Assert.Equal(scene == "main" ? 0 : 1, PlayerPrefs.GetInt(unlocked, 0));
		Assert.Equal(scene, Host.loadedScene);
	}

	[Fact]
	public void ProgressOpensThemesAt65Levels()
	{
		// Keys 1_1 to 1_64 plus the 1_65 unlocked by finishing level 64 make 65 open levels, where
		// T2 and 2_1 open and T3 stays shut.
		for (int level = 1; level <= 64; level++)
			PlayerPrefs.SetInt("1_" + level, 1);
		FastStart(1, 64);
		Assert.Equal(0, PlayerPrefs.GetInt("T2", 0));
		Do("enter car1(Clone) finish");
		Assert.Equal(1, PlayerPrefs.GetInt("1_65", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("T2", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("2_1", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("T3", 0));
	}

	[Fact]
	public void PauseContinueAndSettingsWithTheNewControls()
	{
		Level();
		Do("click btn_pause");
		Assert.True(Active("pausePanel"));
		Assert.False(Active("playScreen"));
		Do("click btn_continue");
		Assert.True(Active("playScreen"));
		Do("click btn_setting", "select controlSelect Buttons", "select controlStyle Right", "click btn_closeSetting");
		Assert.False(Active("settingPanel"));
		Assert.True(Active("LeftRightButtons"));
		Assert.False(Active("wheel"));
		Assert.Equal(UIAnchor.Side.BottomRight, Get<UIAnchor>("LeftRightButtons").side);
	}

	[Fact]
	public void ColourButtonsPaintTheCarAndTheColourComesBack()
	{
		Level();
		// Red stores an R of 200 under car1_R, and after a pause-menu restart the car is painted
		// 200,30,30 again; btn_size3 stores WSIZE 3 on the way.
		Do("click btn_setting", "click color_red", "click btn_size3");
		Assert.Equal(200, ((Color32)Get<MeshRenderer>("car1(Clone)").material.color).r);
		Assert.Equal(200, PlayerPrefs.GetInt("car1_R", 0));
		Assert.Equal(3, PlayerPrefs.GetInt("WSIZE", 0));
		Do("click btn_closeSetting", "click btn_pause", "click btn_restart", "wait 0.1");
		Assert.Equal(new Color32(200, 30, 30, 255), (Color32)Get<MeshRenderer>("car1(Clone)").material.color);
	}

	[Fact]
	public void SoundPopupsSwitchTheLevelAndEngineSound()
	{
		Level();
		// SFX and MUSIC store 1 when switched OFF, and the car's engine sound stops and starts
		// again with sfxEn.
		Do("click btn_setting", "select sfx OFF", "wait 0.1");
		Assert.False(levelControl.Instance.sfxEn);
		Assert.Equal(1, PlayerPrefs.GetInt("SFX", 0));
		Assert.False(Get<AudioSource>("car1(Clone)").isPlaying);
		Do("select sfx ON", "select music OFF", "wait 0.1");
		Assert.True(levelControl.Instance.sfxEn);
		Assert.True(Get<AudioSource>("car1(Clone)").isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("MUSIC", 0));
	}

	[Fact]
	public void SkipButtonUsesAVideoToOpenTheNextLevel()
	{
		FastStart(7, 69);
		// The label reads (30/remaining); one skip at theme 7 level 69 leaves 29, unlocks 7_70 and
		// loads T7_L70 with ALV 70.
		Assert.Equal("(30/30)", Text("skipcount"));
		Do("click btn_skip", "wait 0.1");
		Assert.Equal(29, PlayerPrefs.GetInt("ESCAPE", 0));
		Assert.Equal(70, PlayerPrefs.GetInt("ALV", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("7_70", 0));
		Assert.Equal("T7_L70", Host.loadedScene);
		Assert.Equal("Level 70", Text("levelLabel"));
		Assert.Equal("(30/29)", Text("skipcount"));
	}

	[Fact]
	public void WithNoSkipsLeftTheButtonIsGreyedAndATapSkipsNothing()
	{
		// ESCAPE 0 leaves no skips; reading it back with a default of −1 shows the key is still
		// stored as 0, not removed.
		PlayerPrefs.SetInt("ESCAPE", 0);
		Level();
		Assert.Equal("(30/0)", Text("skipcount"));
		Assert.Equal(Color.gray, Get<UISprite>("btn_skip").color);
		Do("click btn_skip", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("ALV", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("ESCAPE", -1));
		Assert.Equal("Level 01", Text("levelLabel"));
	}

	[Fact]
	public void ObstaclesOpenAndCloseUntilTheCarHitsThem()
	{
		Level(1, 3.5f);
		Assert.Equal(2.5f, Obj("mechanic_01").transform.localPosition.z, 3);
		Assert.Equal(0f, Obj("mechanic_04").transform.localEulerAngles.z, 1);
		Do("hit car1(Clone) mechanic_03", "wait 2");
		Assert.Equal(31f, Obj("mechanic_04").transform.localEulerAngles.z, 1);
		Do("wait 7.5");
		Assert.Equal(0.5f, Obj("mechanic_01").transform.localPosition.z, 3);
		Assert.Equal(-4f, Obj("mechanic_01").transform.localPosition.x, 3);
		Assert.Equal(2.5f, Obj("mechanic_03").transform.localPosition.y, 3);
		Assert.Equal(31f, Obj("mechanic_04").transform.localEulerAngles.z, 1);
		// After these hits mechanic_01 is back at the z of 2.5 it had at load while mechanic_04
		// keeps its 31 degrees.
		Do("hit car1(Clone) collTrigger", "hit car1(Clone) mechanic_04", "wait 4");
		Assert.Equal(2.5f, Obj("mechanic_01").transform.localPosition.z, 3);
		Assert.Equal(31f, Obj("mechanic_04").transform.localEulerAngles.z, 1);
	}
}
