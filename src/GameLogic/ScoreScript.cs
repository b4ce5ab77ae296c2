using UnityEngine;

/// <summary>
/// Times the run while alive, shows the banner once on death, and saves and reports the score 2
/// seconds later.
/// </summary>
public class ScoreScript : MonoBehaviour 
{
	//game/end timing
	public float gametime;
	private float endMenuCounter;
	
	//control for whether to end
	public bool endMenu;
	
	//interface to control to retrieve destroyed control 
	public ControlScript controlScript;
	
	//status variable for whether lives===0
	public bool destroyed;
	
	//flag for if this run was a new highscore
	public bool newRecord;
	
	//string containing the best time in a run
	public string hiScore;
	
	//flag for whether an advertisement has been delivered yet - only on the main gui script so it just shows once
	private bool adrequested;
	
	//script for general UI and pausing
	public GUIScript guiScript;



	void Awake () 
	{
		//initialize variables to default
		gametime = 0;
		endMenuCounter = 0;
		endMenu = false;
		newRecord = false;
		// GetFloat returns 0 for a missing key, so a first run shows zero. "F" uses the current
		// culture's default decimals.
		hiScore = PlayerPrefs.GetFloat("HighScore").ToString ("F");
		
		//make sure the ad is only shown once per game
		adrequested = false;
	}


	void Update () 
	{
		//update from control script
		destroyed = controlScript.destroyed;
		
		//if still alive, update game time
		if(!controlScript.destroyed)
		{
			// Time stops counting at death, which freezes the score that saveScore reports.
			gametime += Time.deltaTime;
		}
		//wait 2.0 seconds to show UI after death
		else if(controlScript.destroyed && endMenuCounter < 2.0f)
		{
			// Counts the 2-second delay after death; this branch stops once the counter reaches 2.
			endMenuCounter+= Time.deltaTime;
			
			//once death is certian and is being reported, show the ad
			if(!adrequested)
			{
				guiScript.bannerView.Show ();
				adrequested = true;
			}
		}
		
		//once 2.0 seconds have passed, show full deathscreen aka endmenu
		if(endMenuCounter >= 2.0f)
		{
			endMenu = true;
		}
		
		// Stays true, so saveScore runs every frame from here on, re-reporting and re-saving each
		// time.
		if(endMenu)
		{
			saveScore();
		}
	}

	//Method called to save the player's score to GooglePlayServices and clean up some stuff
	public void saveScore()
	{
		//Report score to leaderboard
		Social.ReportScore((long)(gametime*100),"YOUR_LEADERBOARD_ID", (bool success) =>{
																// Score is sent in hundredths of a second, e.g.
																// 12.345 s becomes 1234. HighestSaved only advances
																// on a confirmed report.
																if(success && gametime > PlayerPrefs.GetFloat("HighestSaved"))
																{
																	//update highest saved to be this score!
																	PlayerPrefs.SetFloat("HighestSaved", gametime);																	
																}});
		
		//if user has achieved a new high score, add it to storage, otherwise just pull and format the current score
		if(!PlayerPrefs.HasKey("HighScore")|| gametime >= PlayerPrefs.GetFloat ("HighScore"))
		{
			// Uses >=, so tying the stored best still sets newRecord.
			PlayerPrefs.SetFloat("HighScore", gametime);
			
			//override flag to let the user know this is a new record!
			newRecord = true;
			
			//force saving of this data
			PlayerPrefs.Save ();
			hiScore = PlayerPrefs.GetFloat("HighScore").ToString ("F");
			
			//Give achievements
			if(PlayerPrefs.GetFloat("HighScore") >= 30)
			{
				// Thresholds are seconds of survival; progress 100.0 marks the achievement
				// complete.
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1", 100.0, (bool success) => {});
			}
			if(PlayerPrefs.GetFloat("HighScore") >= 80)
			{
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 100.0, (bool success) => {});
			}
			if(PlayerPrefs.GetFloat("HighScore") >= 150)
			{
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3", 100.0, (bool success) => {});
			}
			if(PlayerPrefs.GetFloat("HighScore") >= 300)
			{
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_4", 100.0, (bool success) => {});
			}
		}
		else
		{
			hiScore = PlayerPrefs.GetFloat("HighScore").ToString ("F");
		}
	}
}
