using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GoogleMobileAds.Api;

public class MenuGUIScript : MonoBehaviour 
{

	//GUIskin which dictates layout of the GUI
	public GUISkin gameskin;

	//Textures for menu buttons
	public Texture play;
	public Texture exit;			
	public Texture musicon;		
	public Texture musicoff;
	public Texture help;
	public Texture playgames;	
	public Texture back;
		
	//bigfont used for hi-score		
	public GUIStyle bigFont;

	//custom sizes for buttons
	private float bigButtonSize;
	private float smallButtonSize;
	
	//music! background track source
	public AudioSource bgmusic;
	
	//advertisement shows on menu
	private BannerView menubannerView;
	private AdRequest menurequest;
	
	//Dimensions of Hi-Score "button"
	private Vector3 hiScoreDimensions;

	//boolean for the play games side-menu
	private bool playGamesMenu;
	
	void Awake () 
	{
		//Setup and load advertisment
		menubannerView = new BannerView ("YOUR_AD_UNIT_ID", AdSize.Banner, AdPosition.Top);
		menurequest = new AdRequest.Builder ().Build ();
		menubannerView.LoadAd (menurequest);
		
		//default menu to be off
		playGamesMenu = false;		
		
		//initialize custom sizes for GUI buttons
		bigButtonSize = Mathf.RoundToInt(Screen.height/4.8f);
		smallButtonSize = Mathf.RoundToInt(bigButtonSize/2.0f);

		//fonts have some default values in the editor, update for different platforms with custom sizes
		bigFont.fontSize = Mathf.RoundToInt(Screen.height/10.67f);
		gameskin.button.fontSize =  Mathf.RoundToInt(Screen.height/15f);
		
		//just make sure @ menu time is set to 1		
		Time.timeScale = 1.0f;
		
		//initialize the music state key if not previously set
		if(!PlayerPrefs.HasKey("music"))
		{
			//default to allow music
			PlayerPrefs.SetInt("music", 1);	
		}
		
		//disable music if player chose to disable previously
		if(PlayerPrefs.GetInt("music") == 0)
		{
			bgmusic.Pause();
		}
		else
		{
			//else start playing the music track
			bgmusic.Play ();
		}
		
		//Time to login to Google Play Services & stuff
		if(!PlayerPrefs.HasKey("LoggedIn"))
		{
			//set LoggedIn to false since we haven't even attempted to login yet
			PlayerPrefs.SetInt("LoggedIn", 0);
		}
		//attempt to login again, if player wants to be logged in
		else if(PlayerPrefs.GetInt ("LoggedIn") == 1)
		{
			Social.localUser.Authenticate((bool success) => {});
		}
	}
	
	void OnGUI () 
	{
		GUI.skin = gameskin;

		if(!playGamesMenu)
		{	
			//REGULAR MENU BUTTONS
			//PLAY button
			if(GUI.Button (new Rect(Screen.width/2-(bigButtonSize*2.15f),Screen.height/2,bigButtonSize,bigButtonSize), play))
			{
				menubannerView.Destroy ();
				Application.LoadLevel("GameScene");
			}
			
			//HELP button
			if(GUI.Button (new Rect(Screen.width/2-bigButtonSize,Screen.height/2,bigButtonSize,bigButtonSize), help))
			{
				menubannerView.Destroy ();
				Application.LoadLevel("HelpScene");
			}	
			
			//MUSIC toggle buttons
			if(PlayerPrefs.GetInt("music") == 1)
			{
				if(GUI.Button(new Rect(Screen.width/2+bigButtonSize*.15f,Screen.height/2,bigButtonSize,bigButtonSize), musicon))
				{
					PlayerPrefs.SetInt("music", 0);
					bgmusic.Pause();
				}
			}
			else if (PlayerPrefs.GetInt ("music") == 0)
			{
				if(GUI.Button(new Rect(Screen.width/2+bigButtonSize*.15f,Screen.height/2,bigButtonSize,bigButtonSize), musicoff))
				{
					PlayerPrefs.SetInt("music", 1);
					bgmusic.Play ();
				}
			}
			
			//Google Play Game button - Brings up side menu
			if(GUI.Button (new Rect(Screen.width/2+bigButtonSize*1.3f,Screen.height/2,bigButtonSize,bigButtonSize), playgames))
			{
				// The side menu opens at once, whatever the sign-in result.
				Social.localUser.Authenticate((bool success) => {
					if(success)
					{
						//Set that LoggedIn is true
						PlayerPrefs.SetInt ("LoggedIn", 1);
					}
				});
				playGamesMenu = true;
			}

			//EXIT button
			if(GUI.Button (new Rect(Screen.width-smallButtonSize-smallButtonSize/10,smallButtonSize/10,smallButtonSize,smallButtonSize), exit))
			{
				Application.Quit();
			}
			
			//HI-SCORE SHOW
			//use this to dictate position of sample string
			hiScoreDimensions = bigFont.CalcSize(new GUIContent("Record: " + PlayerPrefs.GetFloat("HighScore").ToString ("F") + " seconds"));

			//label showing hi-score :)
			GUI.Label (new Rect(Screen.width/2-hiScoreDimensions.x/2.0f,Screen.height-hiScoreDimensions.y*2,hiScoreDimensions.x,bigFont.fontSize+5), "Record: " + PlayerPrefs.GetFloat("HighScore").ToString ("F") + " seconds", bigFont);
		
		}
		else
		{
			//PLAY GAMES Buttons
			//BACK button
			if(GUI.Button (new Rect(smallButtonSize/10,smallButtonSize/10,smallButtonSize,smallButtonSize), back))
			{
				playGamesMenu = false;
			}

			//ACHIEVEMENTS button
			if(GUI.Button (new Rect(Screen.width/2-bigButtonSize*2.5f/2.0f,bigButtonSize*2.0f,bigButtonSize*2.5f,bigButtonSize), "Achievements"))
			{
				//try to unlock achievements
				if(PlayerPrefs.GetFloat("HighScore") >= 30)
				{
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
			
				//Show them off!
				Social.ShowAchievementsUI();
			}
			//LEADERBOARDS button
			if(GUI.Button (new Rect(Screen.width/2-bigButtonSize*2.5f/2.0f,bigButtonSize*3.15f,bigButtonSize*2.5f,bigButtonSize), "Leaderboards"))
			{
				//report it to the leaderboard if it hasn't been already on the leaderboard
				if(PlayerPrefs.GetFloat ("HighScore") > PlayerPrefs.GetFloat ("HighestSaved"))
				{
					Social.ReportScore((long)(PlayerPrefs.GetFloat ("HighScore")*100),"YOUR_LEADERBOARD_ID", (bool success) =>{
						if(success)
						{
							PlayerPrefs.SetFloat("HighestSaved",PlayerPrefs.GetFloat ("HighScore"));
						}});
				}

				//Let them know how great they are!
				((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
			}
		}
	}
	
	void Update () 
	{
		//exit button for android and WP - no point on other devices
		//If press on of android/wp back hardware button, just close the application O+
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			//Will close application if on normal menu screen
			if(!playGamesMenu)
			{
				Application.Quit();
			}
			else
			{
			//if side-menu (play games menu) is open, click back to close the menu
				playGamesMenu = false;
			}
		}
	}
}
