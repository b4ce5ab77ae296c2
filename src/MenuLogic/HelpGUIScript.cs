/*
 * Shows the help screen. It loads a banner ad at the top, sizes the font and back button from
 * screen height, applies the stored music setting, and draws centred help and credits text each
 * GUI pass. The back button and the Escape key both destroy the banner before loading MenuScene.
 */
using UnityEngine;

public class HelpGUIScript : MonoBehaviour {
    public GUISkin gameskin;
    public Texture back;
    public GUIStyle bigFont;
    float bigButtonSize;
    float smallButtonSize;
    
    public AudioSource bgmusic;
    string Copyright;
	GoogleMobileAds.Api.BannerView helpbannerView;
	private GoogleMobileAds.Api.AdRequest helprequest;
    Vector3 helpTextDimensions;
    Vector3 creditsDimensions;
	void Awake() {
		helpbannerView = new GoogleMobileAds.Api.BannerView("ca-app-pub-0000000000000000/0000000000", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Top);
		helprequest = new GoogleMobileAds.Api.AdRequest.Builder ().Build ();
		helpbannerView.LoadAd (helprequest);
		// At 1080 px this gives a back button of 112 (112.5 rounds to even) and a font size of 60.
		bigButtonSize = Mathf.RoundToInt(Screen.height/4.8f);
		smallButtonSize = Mathf.RoundToInt(bigButtonSize/2.0f);
        bigFont.fontSize = Mathf.RoundToInt(Screen.height/18.0f);
        // Resets timeScale because a paused game can load MenuScene with it at 0, and the setting
        // carries across scenes.
        Time.timeScale = 1.0f;
        // Music defaults to on the first time, matching the in-game screen's use of the same key.
        if (!PlayerPrefs.HasKey("music")) {
            PlayerPrefs.SetInt("music", 1);
        }
        if (PlayerPrefs.GetInt("music")==0) {
            bgmusic.Pause();
        } else {
            bgmusic.Play();
        }
        Copyright = "©";
    }
    void OnGUI () {
        GUI.skin = gameskin;
        if (GUI.Button(new Rect (smallButtonSize/10.0f, smallButtonSize/10.0f, smallButtonSize, smallButtonSize), back)) {
            helpbannerView.Destroy();
            Application.LoadLevel("MenuScene");
        }
        // The help text sits 1.5 text heights from the top and the credits two text heights above
        // the bottom, each centred by its measured width.
        helpTextDimensions = bigFont.CalcSize(new GUIContent("An asteroid impact has set off a debris cascade!\nControl the ship by touching either above or below it.\nDodge the space debris!"));
        GUI.Label(new Rect(Screen.width/2 - helpTextDimensions.x/2.0f, helpTextDimensions.y*1.5f, helpTextDimensions.x, bigFont.fontSize+5), "An asteroid impact has set off a debris cascade!\nControl the ship by touching either above or below it.\nDodge the space debris!", bigFont);
        creditsDimensions = bigFont.CalcSize(new GUIContent("Made by Taldetec Brarator\n" + Copyright + " Peltatix 2014"));
        GUI.Label(new Rect(Screen.width/2 - creditsDimensions.x/2.0f, Screen.height-creditsDimensions.y*2.0f, creditsDimensions.x, bigFont.fontSize+5), "Made by Taldetec Brarator\n" + Copyright + " Peltatix 2014", bigFont);

    }
    
    /// <summary>
    /// Escape does the same as the back button, so the banner is destroyed on either exit.
    /// </summary>
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            helpbannerView.Destroy();
            Application.LoadLevel("MenuScene");
        }
    }
}
