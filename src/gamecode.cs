/*
 * Runs one race scene. Awake and Start use settings from mainmenu to enable extra horses and
 * riders, show a division finish marker and set the player's stamina. Start also resets the static
 * race flags and the time scale. Update polls the static isloose and iswon flags that other code
 * sets. The first one it sees pays out through PlayerPrefs and then starts a coroutine that shows
 * a result image, the result panel and an ad. Button handlers pause, resume, reload or change
 * scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Assets.Scripts;
using System.Collections.Generic;

public class gamecode : MonoBehaviour {

	public GameObject blinker;
	public bool watching;
	public GameObject finishline;
	public GameObject looseimage;
	public GameObject winimage;
	public Text winning;
	public Text totalwinning;
	public GameObject[] stars;
	public GameObject nextit;
	
	public Text thiscoin;
	public Text position;
	public Text totalcoin;
	
	
	int coin;
	
	public static bool isloose;
	public static bool iswon;
	public static bool ispause;
	public GameObject wonpanel;
	public GameObject loosepanel;
	public GameObject pausepanel;
	
	public GameObject mainpanel;
	public GameObject[] horses;
	public GameObject[] riders;
	public GameObject[] end_division_no;
	public static int myposition;
	/// <summary>
	/// Gates the payout in Update so it runs only once per race. After either branch clears it, the
	/// other branch is skipped too, even if both flags are true.
	/// </summary>
	private bool adkey;
	public GameObject player;
	public static bool next_pushed;

	void Awake()
	{
		// A horse count of 4 enables one extra horse and rider, and 5 enables two. Any other count
		// enables none.
		switch(mainmenu.no_of_horse)
		{
		case 4:
			horses[0].SetActive(true);
			riders[0].SetActive(true);
			break;
		case 5:
			horses[0].SetActive(true);
			horses[1].SetActive(true);
			riders[0].SetActive(true);
			riders[1].SetActive(true);
			break;
		}
	}

	void Start()
	{
		watching = true;
		// Divisions 1 and 2 keep the controller's own stamina. From division 3 up, stamina is the
		// division number plus 9, so division 6 gives 15.
		switch(mainmenu.division_track_no)
		{
			case 1:
				end_division_no[0].SetActive(true);
				break;
			case 2:
				end_division_no[1].SetActive(true);
				break;
			case 3:
				end_division_no[2].SetActive(true);
				player.GetComponent<HorseController>().stamina = 12f;
				break;
			case 4:
				end_division_no[3].SetActive(true);
				player.GetComponent<HorseController>().stamina = 13f;
				break;
			case 5:
				end_division_no[4].SetActive(true);
				player.GetComponent<HorseController>().stamina = 14f;
				break;
			case 6:
				end_division_no[5].SetActive(true);
				player.GetComponent<HorseController>().stamina = 15f;
				break;
			case 7:
				end_division_no[6].SetActive(true);
				player.GetComponent<HorseController>().stamina = 16f;
				break;
			case 8:
				end_division_no[7].SetActive(true);
				player.GetComponent<HorseController>().stamina = 17f;
				break;
			case 9:
				end_division_no[8].SetActive(true);
				player.GetComponent<HorseController>().stamina = 18f;
				break;
			case 10:
				end_division_no[9].SetActive(true);
				player.GetComponent<HorseController>().stamina = 19f;
				break;
		}

		coin = 0;
		audio();
		// These flags are static and keep their values across scene loads, so each race must clear
		// them.
		myposition = 0;
		isloose = false;
		iswon = false;
		ispause = false;
		// The time scale is global and pause sets it to 0, so a race restarted from the pause
		// panel would start frozen without this line.
		Time.timeScale = 1;
		adkey = true;
	}

	void muteaudio()
	{
		AudioSource[] sources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		for(int i=0; i<sources.Length; i++)
		{
			sources[i].mute = true;
		}
	}

	void audio()
	{
		AudioSource[] sources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		for(int i=0; i<sources.Length; i++)
		{
			sources[i].mute = false;
		}
	}
	void Update()
	{
		if(isloose && adkey == true)
		{
			HorseController.isfinalsound = true;
			// Scenes with build index 17 or higher pay double cash.
			if(Application.loadedLevel < 17)
			{
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+200);
				winning.text = "200";
				totalwinning.text = "200";
			}else{
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+400);
				winning.text = "400";
				totalwinning.text = "400";
			}
			// A loss pays 300 - 50 × (position - 3) coins, so 4th place gets 250 and 6th place
			// gets 150.
			PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin")+(300-(50*(myposition-3))));
			mainpanel.SetActive(false);
			adkey = false;
			StartCoroutine("looseit");
		}
		if(iswon && adkey == true)
		{
			HorseController.isfinalsound = true;
			if(Application.loadedLevel < 17)
			{
				winning.text = "1000";
				totalwinning.text = "1000";
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+1000);
			}else{
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+2000);
				winning.text = "2000";
				totalwinning.text = "2000";
			}
			// The unlocked level in "lock" only ever rises.
			if(PlayerPrefs.GetInt("lock") < mainmenu.level)
			{
				PlayerPrefs.SetInt("lock",mainmenu.level);
			}
			
			// Adds 600 - 100 × position coins, repeated 5 - position times. First place gets 4 ×
			// 500 = 2000 and second gets 3 × 400 = 1200.
			for(int i=0;i<5-myposition;i++)
			{
			 PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin")+(600-(100*myposition)));
			}
			
			mainpanel.SetActive(false);
			if(PlayerPrefs.GetInt("lock") < mainmenu.level-1)
			{
				PlayerPrefs.SetInt("lock",mainmenu.level-1);
			}
			adkey = false;
			StartCoroutine("wonit");
		}
	}
	IEnumerator wonit()
	{
		winimage.SetActive(true);
		yield return new WaitForSeconds(1f);
		winimage.SetActive(false);
		wonpanel.SetActive(true);
		finishline.SetActive(false);
		AdsManager.defaultManager.ShowVictoryAd();
	}
	
	/// <summary>
	/// Runs the same timed sequence as wonit, with the loss image and the failure ad.
	/// </summary>
	IEnumerator looseit()
	{
		
		looseimage.SetActive(true);
		
		yield return new WaitForSeconds(1f);
		
		looseimage.SetActive(false);
		wonpanel.SetActive(true);
		finishline.SetActive(false);
		AdsManager.defaultManager.ShowFailureAd();
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so this wait stalls while the game is paused.
	/// </summary>
	IEnumerator finishwait()
	{
		yield return new WaitForSeconds(3f);
		position.text = myposition+"";
		wonpanel.SetActive(true);
	}
	public void pause()
	{
		// Mutes only the AudioSources that exist at this moment.
		muteaudio();
		Time.timeScale = 0;
		pausepanel.SetActive(true);
		mainpanel.SetActive(false);
		AdsManager.defaultManager.ShowPauseAd();
	}
	public void unpause()
	{
		audio();
		Time.timeScale = 1;
		pausepanel.SetActive(false);
		mainpanel.SetActive(true);
	}
	public void watach()
	{
		// When no rewarded video is ready, nothing happens. Any reward arrives later through
		// UnityReward.
		if(AdsManager.defaultManager.isUnityRewardedVideoAvailable())
		{
			AdsManager.defaultManager.ShowUnityRewardedVideo (UnityReward);
		}

	}

	void UnityReward(RewardedAdResult result)
	{
		// Only a finished video grants the 500 cash. Skipped or failed results grant nothing.
		if(result == RewardedAdResult.Finished)
		{
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+500);
		}
	}
	public void restart()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void next()
	{
		// Loads the next scene in build order.
		Application.LoadLevel(Application.loadedLevel+1);
	}
	
	public void home()
	{
		// Resets the "level" preference to 1 and unmutes audio before loading scene 1.
		PlayerPrefs.SetInt("level",1);
		audio();
		Application.LoadLevel(1);
	}
}
