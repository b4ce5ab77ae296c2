using UnityEngine;

public class SpawnScript : MonoBehaviour 
{
	//all possible sprites
	public GameObject cubesat;
	public GameObject comsat;
	public GameObject station;
	public GameObject scrap1;
	public GameObject scrap2;
	public GameObject asteroid;	
	public GameObject rocket;
	public GameObject sat2;
	public GameObject tank;
	public GameObject dish;
	public GameObject asteroid2;
	public GameObject bigsat;
	public GameObject scrap3;
	public GameObject scrap4;
	public GameObject sputnik;

	//timing
	private float timer;
	
	//Information about the game
	public float gametime;
	private float frequency;
	private int maxrange;
	public float speedmultiplier;
	/// <summary>
	/// maxrange 76 means rolls 1 to 75, since the int Random.Range excludes its upper bound.
	/// </summary>
	void Start () 
	{
		//initialize some stuff
		timer = 0.0f;
		gametime = 0.0f;

		frequency = 1.0f;
		maxrange = 76;
		speedmultiplier = .5f;
	}


	/// <summary>
	/// Brackets are tested from highest down, so only the first match applies. maxrange only
	/// changes up to 50 s and stays 107 afterwards.
	/// </summary>
	void Update () 
	{
		//Notes on enemy/obstacle logic - maxrange is the range random number will be generated btw.
		//Frequency = how fast objects are spawned
		//speedmultipler = color code! 1 = red, .5 = yellow, .1 = green
		if(gametime > 250)
		{
			frequency = .1f;
			speedmultiplier = 1.8f;
		}
		else if(gametime > 200)
		{
			frequency = .2f;
			speedmultiplier = 1.6f;
		}
		else if(gametime > 150)
		{
			frequency = .3f;
			speedmultiplier = 1.4f;
		}
		else if(gametime > 100)
		{
			frequency = .4f;
			speedmultiplier = 1.2f;
		}
		else if(gametime > 50)
		{
			frequency = .5f;
			maxrange = 107;
			
			speedmultiplier = 1.0f;
		}
		else if(gametime > 30)
		{
			frequency = .6f;
			maxrange = 100;
			speedmultiplier = 0.8f;
		}
		else if(gametime > 10)
		{
			frequency = 0.8f;
			maxrange = 91;
			
			speedmultiplier = 0.7f;
		}
	
	
		// One spawn happens per interval. Each tick resets the timer to zero, discarding any
		// overshoot past frequency.
		timer += Time.deltaTime;
	
		//If spawn frequency exceeded, spawn a new object, optional speed modifier for testing
		if(timer > frequency)
		{
			//generate number and represent each code with an object
			int num = Random.Range (1,maxrange);

			// Rolls 51 to 60 match no branch and spawn nothing.
			if(num > 0 && num < 11)
			{
				Instantiate(cubesat);
			}				
			else if(num > 10 && num < 21)
			{
				Instantiate(scrap1);
			}
			else if(num > 20 && num < 31)
			{
				Instantiate(scrap2);
			}
			else if(num > 30 && num < 41)
			{
				Instantiate(scrap3);
			}
			else if(num > 40 && num < 51)
			{
				Instantiate(scrap4);
			}
			else if(num > 60 && num < 71)
			{
				Instantiate(dish);
			}
			else if(num > 70 && num < 76)
			{
				Instantiate(asteroid2);
			}
			else if(num > 75 && num < 81)
			{
				Instantiate(sat2);
			}
			else if(num > 80 && num < 86)
			{
				Instantiate(comsat);
			}
			else if(num > 85 && num < 91)
			{
				Instantiate(sputnik);
			}
			else if(num > 90 && num < 96)
			{
				Instantiate(tank);
			}	
			else if(num > 95 && num < 100)
			{
				Instantiate(bigsat);
			}
			else if(num > 99 && num < 102)
			{
				// Needs num >= 100, so rocket, asteroid and station only appear after 50 s, when
				// maxrange becomes 107 (rolls 1 to 106).
				Instantiate(rocket);
			}
			else if(num > 101 && num < 105)
			{
				Instantiate(asteroid);
			}
			else if(num > 104 && num < 107)
			{
				Instantiate(station);
			}
			timer = 0;
		}	
		
		// Counts independently of ScoreScript.gametime.
		gametime += Time.deltaTime;
	}
}
