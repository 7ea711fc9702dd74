using UnityEngine;
using System;

/// <summary>
/// One component drives both the level-skip button (named "btn_skip") and the car-share button, and
/// branches on btn.name.
/// </summary>
public class WatchVideo : MonoBehaviour
{
	private const int COIN_CNT = 50;

	public UILabel _timeleft;
	public UILabel des;
	public UIButton btn;
	/// <summary>
	/// Cooldown after each view, in minutes.
	/// </summary>
	private float MinutesTime = 1; //Cuantos minutos quedan para el bonus
	public Animation ani;

	void OnEnable()
	{
	}

	/// <summary>
	/// Centres the label horizontally, keeping its y and z, and sets font size 39.
	/// </summary>
	void SetLabelPos(GameObject obj)
	{
		UILabel label = obj.GetComponent<UILabel> ();
		if (label != null) {
			Vector3 localPosition = label.transform.localPosition;
			label.transform.localPosition = new Vector3 (0, localPosition.y, localPosition.z);
			label.fontSize = 39;
		}
	}

	void OnDisable()
	{
	}

	void Update()
	{
		// A positive time left means the button is still locked, so it shows the countdown as
		// HH:MM:SS.
		if (this.CalculateTime().TotalSeconds > 0) {
			TimeSpan time = this.CalculateTime();

			_timeleft.gameObject.SetActive(true);
			_timeleft.text = time.Hours.ToString("00")+":"+time.Minutes.ToString("00")+":"+time.Seconds.ToString("00");
			btn.isEnabled = false;
			// Share count comes from car slots 1 to 4. Any other index leaves the label as it was.
			if (!btn.name.Equals ("btn_skip")) {
				if (mainmenu.Instance.index == 1) {
					des.text = PlayerPrefs.GetInt (mainmenu.MyCar + 1, 0) + "/20";
				} else if (mainmenu.Instance.index == 2) {
					des.text = PlayerPrefs.GetInt (mainmenu.MyCar + 2, 0) + "/20";
				} else if (mainmenu.Instance.index == 3) {
					des.text = PlayerPrefs.GetInt (mainmenu.MyCar + 3, 0) + "/20";
				} else if (mainmenu.Instance.index == 4) {
					des.text = PlayerPrefs.GetInt (mainmenu.MyCar + 4, 0) + "/20";
				}
			}
			ani.Stop ();
		} else {
			_timeleft.gameObject.SetActive(false);
			if (!btn.name.Equals ("btn_skip")) {
				if (mainmenu.Instance.index == 1) {
					des.text = PlayerPrefs.GetInt (mainmenu.MyCar + 1, 0) + "/20";
				} else if (mainmenu.Instance.index == 2) {
					des.text = PlayerPrefs.GetInt (mainmenu.MyCar + 2, 0) + "/20";
				} else if (mainmenu.Instance.index == 3) {
					des.text = PlayerPrefs.GetInt (mainmenu.MyCar + 3, 0) + "/20";
				} else if (mainmenu.Instance.index == 4) {
					des.text = PlayerPrefs.GetInt (mainmenu.MyCar + 4, 0) + "/20";
				}
			}
			btn.isEnabled = true;
			if (!ani.isPlaying) {
				ani.Play ();
			}
		}
	}

	/// <summary>
	/// Only reward id 1 grants anything. Other ids only log.
	/// </summary>
	private void GetFreeCoin(bool success, int rewardId)
	{
		if (success) {
			switch (rewardId) {
			case 1://免费金币节点
				WatchSuccess (COIN_CNT);
				break;
			}

			Debug.LogError ("success: free coin: " + rewardId);
		} else {
			Debug.LogError ("fails: free coin: " + rewardId);
		}
	}

	public void OnClick()
	{
		// Update already disables the button, but a click is also refused until the countdown
		// ends.
		if (this.CalculateTime().TotalSeconds <= 0) {
			CytarenSdk.PlayVideo(WatchVideoSuc);
		}
	}

	public void WatchVideoSuc(){
		WatchSuccess(COIN_CNT);
	}
		

	private void WatchSuccess(int Gold){
		if(btn.name.Equals("btn_skip")) {
			// ESCAPE starts at 30 skips. At zero no level is skipped, though the cooldown below
			// still applies.
			if (PlayerPrefs.GetInt("ESCAPE",30) > 0) {
				int escape = PlayerPrefs.GetInt("ESCAPE",30) - 1;
				PlayerPrefs.SetInt ("ESCAPE", escape);
				int level =PlayerPrefs.GetInt("ALV",1);
				// A theme has 70 levels. Example: ATM 2 and ALV 70 become ATM 3 and ALV 1, and key
				// "3_1" is set to 1. At ATM 7 and ALV 70 nothing changes.
				if (level + 1 != 71) {
					level++;
					PlayerPrefs.SetInt (PlayerPrefs.GetInt("ATM",1).ToString () + "_" + level.ToString (), 1);
					PlayerPrefs.SetInt("ALV",level);
					levelControl.Instance.CheckTheme ();
				} else {
					if (PlayerPrefs.GetInt("ATM",1) < 7) {
						level = 1;
						PlayerPrefs.SetInt ("ALV",1);
						PlayerPrefs.SetInt("ATM",PlayerPrefs.GetInt("ATM",1) + 1);
						// ATM is read after the increment, so the key names the new theme.
						PlayerPrefs.SetInt(PlayerPrefs.GetInt("ATM",1) + "_1",1);
						levelControl.Instance.CheckTheme ();
					} 
				}
				levelControl.Instance.ClickNextSkip (false);
			}
		} else {
			if (mainmenu.Instance.index == 1) {
				int views = PlayerPrefs.GetInt (mainmenu.MyCar + 1, 0) + 1;
				// Only exactly 20 shares swaps buy for equip. Later views keep counting past 20.
				if (views == 20) {
					PlayerPrefs.SetInt (mainmenu.MyCar + 1, views);
					mainmenu.Instance.btn_buy.SetActive (false);
					mainmenu.Instance.btn_equip.SetActive (true);
				} else {
					PlayerPrefs.SetInt (mainmenu.MyCar + 1, views);
				}
			} else if (mainmenu.Instance.index == 2) {
				int views = PlayerPrefs.GetInt (mainmenu.MyCar + 2, 0) + 1;
				if (views == 20) {
					PlayerPrefs.SetInt (mainmenu.MyCar + 2, views);
					mainmenu.Instance.btn_buy.SetActive (false);
					mainmenu.Instance.btn_equip.SetActive (true);
				} else {
					PlayerPrefs.SetInt (mainmenu.MyCar + 2, views);
				}
			} else if (mainmenu.Instance.index == 3) {
				int views = PlayerPrefs.GetInt (mainmenu.MyCar + 3, 0) + 1;
				if (views == 20) {
					PlayerPrefs.SetInt (mainmenu.MyCar + 3, views);
					mainmenu.Instance.btn_buy.SetActive (false);
					mainmenu.Instance.btn_equip.SetActive (true);
				} else {
					PlayerPrefs.SetInt (mainmenu.MyCar + 3, views);
				}
			} else if (mainmenu.Instance.index == 4) {
				int views = PlayerPrefs.GetInt (mainmenu.MyCar + 4, 0) + 1;
				if (views == 20) {
					PlayerPrefs.SetInt (mainmenu.MyCar + 4, views);
					mainmenu.Instance.btn_buy.SetActive (false);
					mainmenu.Instance.btn_equip.SetActive (true);
				} else {
					PlayerPrefs.SetInt (mainmenu.MyCar + 4, views);
				}
			}
		}
		// Applies after every view, whatever the branch above.
		LastWatchTime = DateTime.UtcNow.AddMinutes(MinutesTime);
		int times = PlayerPrefs.GetInt ("WATCHTIMES", 0);
		times++;
		// On the 21st view the count resets, today's UTC midnight is stored and the button locks
		// for 1440 minutes.
		if (times > 20) {
			PlayerPrefs.SetInt ("WATCHTIMES", 0);
			PlayerPrefs.SetString ("LASTWATCHTIME", GetToday().ToString());
			LastWatchTime = DateTime.UtcNow.AddMinutes(1440);
		} else {
			PlayerPrefs.SetInt ("WATCHTIMES", times);
		}
	}

	/// <summary>
	/// Zero or negative means a video may be watched.
	/// </summary>
	protected TimeSpan CalculateTime()
	{
		// 当前时间延迟一个广告设定的剩余时间与当前时间的差
		return this.LastWatchTime - DateTime.UtcNow;
	}

	public bool CanWatchVideo()
	{
		// With no stored date, the default is two days back, so this is true.
		if ((DateTime.UtcNow - GetLastDateTime()).TotalDays >= 1) {
			return true;
		}

		return false;
	}

	//最后得到的时间~
	public DateTime GetLastDateTime()
	{
		// Written with ToString and read back with Parse, both in the current culture.
		return DateTime.Parse (PlayerPrefs.GetString("LASTWATCHTIME", InitDateTime().ToString()));
	}

	public static DateTime InitDateTime()
	{
		DateTime now = DateTime.UtcNow;
		return new DateTime (now.Year, now.Month, now.Day, 0, 0, 0).AddDays(-2);
	}

	public static DateTime GetToday()
	{
		DateTime now = DateTime.UtcNow;
		return new DateTime (now.Year, now.Month, now.Day, 0, 0, 0);
	}

	//倒计时时间~
	public DateTime LastWatchTime 
	{
		get
		{
			// "-" means never set. The first read stores now, so the countdown starts at zero.
			string datetime = PlayerPrefs.GetString("nextBonusDate", "-");
			if (datetime.Equals("-")) {
				datetime = DateTime.UtcNow.ToString();
				PlayerPrefs.SetString("nextBonusDate", datetime);
			}

			return DateTime.Parse(datetime);
		}

		set { PlayerPrefs.SetString("nextBonusDate", value.ToString()); }
	}
}
