using UnityEngine;


public class InitializeScript : MonoBehaviour 
{
	void Start () 
	{
		//Kick off Google Play Services for Awesome achivements and leaderboards!
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate();
		
		//if key hasn't been set up yet, initialize and set default values
		if(!PlayerPrefs.HasKey("HighestSaved"))
		{
			PlayerPrefs.SetFloat("HighestSaved", 0.0f);
		}
	}
	
	void Update () 
	{
		// Runs on the first frame, after Start has activated Play Games and given HighestSaved a
		// default.
		Application.LoadLevel("MenuScene");
	}
}
