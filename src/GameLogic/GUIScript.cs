/*
 * Runs the in-game HUD and controls. OnGUI draws the timer, the pause button, the pause menu and
 * the end menu from ScoreScript's state. Update turns touches above or below the ship into a
 * ramped movementY, which ControlScript reads, and handles the Escape and Menu keys. Pausing sets
 * Time.timeScale to 0 and the paused flag, which ControlScript also checks. The banner ad is
 * visible only while the game is paused or the end menu is up, and it is destroyed before every
 * scene load.
 */
using UnityEngine;

public class GUIScript : MonoBehaviour {
    
    Rect upRect;
    Rect downRect;
    bool updown;
    bool downdown;
    public Camera maincamera;
    public Transform spacecraft;
    public ScoreScript scoreScript;
    
    public float movementY;
    public float lastMovement;
    public Vector3 textDimensions;
    public Vector3 hiScoreDimensions;
    string gametimestring;
    public GUISkin gameskin;
    public GUIStyle bigFont;
    public GUIStyle smallFont;
    public Texture play;
    public Texture pause;
    public Texture restart;
    public Texture menu;
    private bool adshowing;
    
    public bool paused;
    AudioSource bgmusic;
    
    int screenHeight;
    float bigButtonSize;
    float smallButtonSize;
    
	public GoogleMobileAds.Api.BannerView bannerView;
	private GoogleMobileAds.Api.AdRequest request;
	void Awake() {
		// The banner is loaded once and hidden. adshowing tracks its visibility so that Show and
		// Hide are called only when it changes.
		bannerView = new GoogleMobileAds.Api.BannerView ("ca-app-pub-0000000000000000/0000000000", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);
		request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		bannerView.LoadAd (request);
		bannerView.Hide ();
		adshowing = false;
		
        bgmusic =  GameObject.Find("Main Camera").GetComponent<AudioSource>();
        
        // Sizes scale with screen height. At 1080 px, the big font is 101, the small font 77, the
        // big button 225 and the small button 112, because RoundToInt sends 112.5 to the even 112.
        screenHeight = Screen.height;
        bigFont.fontSize = Mathf.RoundToInt(screenHeight/10.67f);
        smallFont.fontSize = Mathf.RoundToInt(screenHeight/14.0f);
        bigButtonSize = Mathf.RoundToInt(screenHeight/4.8f);
        smallButtonSize = Mathf.RoundToInt(bigButtonSize/2.0f);
        updown = false;
        downdown = false;
        movementY = 0.0f;
        lastMovement = 0.0f;
        gametimestring = string.Empty;
        // Time.timeScale survives scene loads, and the pause menu's restart and menu buttons load
        // a scene while it is still 0, so it is reset here.
        Time.timeScale = 1.0f;
        paused = false;
        
        // Music defaults to on (1) on first run, and a stored 0 keeps it paused.
        if (!PlayerPrefs.HasKey("music")) {
            PlayerPrefs.SetInt("music", 1);
        }
        if (PlayerPrefs.GetInt("music")==0) {
            bgmusic.Pause();
        } else {
            bgmusic.Play();
        }
    }
    
    void OnGUI () {
        GUI.skin = gameskin;
        // The pause button shows only during live play. While paused, the pause menu is drawn in
        // its place.
        if (!paused && !scoreScript.destroyed) {
            if (GUI.Button(new Rect (Screen.width-smallButtonSize-smallButtonSize/10.0f, smallButtonSize/10.0f, smallButtonSize, smallButtonSize), pause)) {
                Time.timeScale = 0.0f;
                paused = true;
            }

        }
        else if (paused) {
            Pause ();

        }
        // Restart reloads the current scene and menu loads MenuScene, each destroying the banner
        // first. The record line sits 1.2 text heights below the survival line, which is at
        // screenHeight/10.
        if (scoreScript.endMenu) {
            if (GUI.Button (new Rect (Screen.width/2-bigButtonSize-bigButtonSize/14.0f, Screen.height/2-bigButtonSize/2.0f, bigButtonSize, bigButtonSize), restart)) {
				bannerView.Destroy();
                Application.LoadLevel(Application.loadedLevelName);
            }
            if (GUI.Button (new Rect (Screen.width/2+bigButtonSize/14.0f, Screen.height/2-bigButtonSize/2.0f, bigButtonSize, bigButtonSize), menu)) {
				bannerView.Destroy();
                Application.LoadLevel("MenuScene");
            }
            if (scoreScript.newRecord) {
                hiScoreDimensions = smallFont.CalcSize(new GUIContent("New record!"));
                GUI.Label(new Rect(Screen.width/2 - hiScoreDimensions.x/2.0f, screenHeight/10+hiScoreDimensions.y*1.2f, hiScoreDimensions.x, smallFont.fontSize+5), "New record!", smallFont);
            }
            else {
                hiScoreDimensions = smallFont.CalcSize(new GUIContent("Record: " + scoreScript.hiScore +" seconds"));
                GUI.Label(new Rect(Screen.width/2 - hiScoreDimensions.x/2.0f, screenHeight/10+hiScoreDimensions.y*1.2f, hiScoreDimensions.x, smallFont.fontSize+5), "Record: " + scoreScript.hiScore +" seconds", smallFont);
            }
            textDimensions = smallFont.CalcSize(new GUIContent("You survived for " + gametimestring + " seconds!"));
            GUI.Label(new Rect(Screen.width/2 - textDimensions.x/2.0f, screenHeight/10, textDimensions.x, smallFont.fontSize+5), "You survived for " + gametimestring + " seconds!", smallFont);
        
        }
        else if (!scoreScript.endMenu) {
            textDimensions = bigFont.CalcSize(new GUIContent(gametimestring));
            GUI.Label(new Rect(Screen.width/2 - textDimensions.x/2.0f, 0, textDimensions.x, textDimensions.y), gametimestring, bigFont);
        }
        
    }
    
    void Update() {
        // Together with the next check, this keeps the banner shown exactly while paused or on the
        // end menu.
        if (scoreScript.endMenu || paused) {
        if (!adshowing) {
        bannerView.Show();
        adshowing = true;
        }
        }
		if (!scoreScript.endMenu && !paused && adshowing) {
		bannerView.Hide();
			adshowing = false;
		}
        // Escape or Menu during play pauses the game. Escape while paused saves the score and
        // leaves for the menu, Escape on the end menu leaves, and Menu while paused resumes.
        // Because only one branch runs, a single press can't both pause and exit.
        if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu)) && !scoreScript.destroyed && !paused) {
            Time.timeScale = 0.0f;
            paused = true;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && !scoreScript.destroyed && paused) {
            scoreScript.saveScore();
			bannerView.Destroy();
            Application.LoadLevel("MenuScene");
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && scoreScript.endMenu) {
			bannerView.Destroy();
            Application.LoadLevel("MenuScene");
        }
        else if (Input.GetKeyDown(KeyCode.Menu) && !scoreScript.destroyed && paused) {
            Time.timeScale = 1.0f;
            paused = false;
        }
        
        if (!paused) {
            // The timer text uses fixed-point formatting and is frozen while paused.
            gametimestring = scoreScript.gametime.ToString("F");
            foreach (Touch touch in Input.touches) {
                Vector3 screenpointtouch = maincamera.ScreenToWorldPoint(touch.position);
                // A touch more than 0.3 world units below the ship sets updown, which steers
                // movementY toward -1. A touch more than 0.3 above sets downdown, which steers
                // toward +1. Touches within that band are ignored.
                if (screenpointtouch.y < spacecraft.position.y-0.3) {
                    updown = true;
                }
                else if (screenpointtouch.y > spacecraft.position.y+0.3) {
                    downdown = true;
                }
            }
            
            // While a side is held, movementY moves 0.1 per frame toward -1 or +1, and it is set
            // to exactly ±1 once lastMovement has reached that limit. When released, it decays by
            // 0.1 per frame and snaps to 0 once it is within ±0.1.
            if (updown) {
                if (lastMovement > -1.0f) {
                    movementY = lastMovement - .1f;
                } else {
                    movementY = -1.0f;
                }
            }
            else if (downdown) {
                if (lastMovement < 1.0f) {
                    movementY = lastMovement + .1f;
                } else {
                    movementY = 1.0f;
                }
            }
            else if (lastMovement < -0.1f) {
                movementY = lastMovement + .1f;
            }
            else if (lastMovement > 0.1f) {
                movementY = lastMovement - .1f;
            }
            else {
                movementY = 0.0f;
            }
            // The flags are cleared every frame so that only current touches count.
            downdown = false;
            updown = false;
            lastMovement = movementY;
        }
    }
    
    /// <summary>
    /// Draws the pause menu from OnGUI while paused. Resume restores timeScale 1, while restart and
    /// menu save the score, destroy the banner and load a scene.
    /// </summary>
    void Pause() {
        // GetFloat gives 0 when no HighScore is stored, so on a first run the current time is
        // shown as the record.
        if (scoreScript.gametime >= PlayerPrefs.GetFloat("HighScore")) {
            hiScoreDimensions = smallFont.CalcSize(new GUIContent("Record: " + gametimestring + " seconds"));
            GUI.Label(new Rect(Screen.width/2 - hiScoreDimensions.x/2.0f, screenHeight/10+hiScoreDimensions.y*1.2f, hiScoreDimensions.x, smallFont.fontSize+5),  "Record: " + gametimestring + " seconds", smallFont);
        }
        else {
            hiScoreDimensions = smallFont.CalcSize(new GUIContent("Record: " + scoreScript.hiScore +" seconds"));
            GUI.Label(new Rect(Screen.width/2 - hiScoreDimensions.x/2.0f, screenHeight/10+hiScoreDimensions.y*1.2f, hiScoreDimensions.x, smallFont.fontSize+5), "Record: " + scoreScript.hiScore +" seconds", smallFont);
        }
        // The three buttons share one row, at W/2-1.65b, W/2-0.5b and W/2+0.65b for button size b,
        // which leaves gaps of 0.15b between them.
        if (GUI.Button(new Rect (Screen.width/2-bigButtonSize*1.65f, Screen.height/2-bigButtonSize/2.0f, bigButtonSize, bigButtonSize), play)) {
            Time.timeScale = 1.0f;
            paused = false;
        }
        if (GUI.Button(new Rect (Screen.width/2-bigButtonSize/2.0f, Screen.height/2-bigButtonSize/2.0f, bigButtonSize, bigButtonSize), restart)) {
            scoreScript.saveScore();
			bannerView.Destroy();
            Application.LoadLevel(Application.loadedLevelName);
        }
        if (GUI.Button(new Rect (Screen.width/2+bigButtonSize*0.65f, Screen.height/2-bigButtonSize/2.0f, bigButtonSize, bigButtonSize), menu)) {
            scoreScript.saveScore();
			bannerView.Destroy();
            Application.LoadLevel("MenuScene");
        }
    }
        
}
