using UnityEngine;

/// <summary>
/// Gives a freshly spawned obstacle its starting velocity, spin and position, chosen by its clone
/// name. A name not listed below gets no setup and keeps its prefab state.
/// </summary>
public class RandomizeScript : MonoBehaviour 
{
	//Foreground object which the random spawned object gets assigned to
	private GameObject Foreground;

	//speed at which object moves across screen
	private Vector2 speed;
			
	//getting to know the spawn script info
	private SpawnScript spawnScript;
	
	//timing variables
	private float gametime;
	/// <summary>
	/// Read once in Start, so later difficulty changes in SpawnScript do not speed up objects
	/// already on screen.
	/// </summary>
	private float speedmultiplier;

	/// <summary>
	/// Both lookups are by object name. If "Scripts" or "Foreground" is missing, Find returns null
	/// and the next member access throws.
	/// </summary>
	void Start () 
	{
		//get reference to SpawnScript which stores some information on the global game
		spawnScript = GameObject.Find("Scripts").GetComponent<SpawnScript>();
		
		//get foreground parent which this gets assigned to
		Foreground = GameObject.Find("Foreground");
		
		//get speed from the spawnScript
		speedmultiplier = spawnScript.speedmultiplier;
		
		//Basic scrap object
		if(gameObject.name == "cubesat(Clone)")
		{
			// Instantiate appends "(Clone)" to the prefab name, so renaming a prefab silently
			// drops it out of this chain.
			gameObject.transform.parent = Foreground.transform;

			//initialize speed
			speed = new Vector2(Random.Range(-20.0f*speedmultiplier,-7), Random.Range (-3.0f,3.0f));
			
			//add a little bit randomization to the scrap
			gameObject.rigidbody2D.velocity = speed;
			// Angular velocity is in degrees per second, so 720 is up to two turns a second either
			// way.
			gameObject.rigidbody2D.angularVelocity = Random.Range(-720f,720f);
			// Spawns at x = 12 and always moves left, since both x speed bounds are negative. At
			// multiplier 0.5 the x speed is -10 to -7; at 1.8 it is -36 to -7.
			gameObject.transform.position = new Vector3(12,Random.Range (-5.3f,5.3f),0);
		}
		//Comsat object
		else if(gameObject.name == "comsat(Clone)")
		{
			// Slower type: at multiplier 1.0 the x speed is -10 to -3, with only a slight vertical
			// drift of up to 1.
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-10.0f*speedmultiplier,-3), Random.Range (-1.0f,1.0f));

			//add a little bit randomization to the space stuff
			gameObject.rigidbody2D.velocity = speed;
			gameObject.transform.position = new Vector3(12,Random.Range (-5f,5f),0);
			gameObject.rigidbody2D.angularVelocity = Random.Range(-360f,360f);
		}
		//ISS object
		else if(gameObject.name == "module1(Clone)")
		{
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-10.0f*speedmultiplier,-7), Random.Range (-3.0f,3.0f));
			
			//add a little bit randomization to the space stuff
			gameObject.rigidbody2D.velocity = speed;
			gameObject.rigidbody2D.angularVelocity = Random.Range(-720f,720f);
			gameObject.transform.position = new Vector3(12,Random.Range (-5.3f,5.3f),0);
		}
		//Scrap2 object
		else if(gameObject.name == "scrapmetal2(Clone)")
		{
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-20.0f*speedmultiplier,-7), Random.Range (-3.0f,3.0f));
			
			//add a little bit randomization to the scrap
			gameObject.rigidbody2D.velocity = speed;
			gameObject.rigidbody2D.angularVelocity = Random.Range(-720f,720f);
			gameObject.transform.position = new Vector3(12,Random.Range (-5.3f,5.3f),0);
		}
		//Asteroid object
		else if(gameObject.name == "asteroid(Clone)")
		{
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-17.0f*speedmultiplier,-9), Random.Range (-1.0f,0.0f));
			
			//add a little bit randomization to the space stuff
			gameObject.rigidbody2D.velocity = speed;
		    // Starts only in the upper half (y 0 to 5) with a y speed of -1 to 0, so it drifts
		    // level or downward. At multiplier 1.0 the x speed is -17 to -9.
		    gameObject.transform.position = new Vector3(12,Random.Range (0f,5f),0);
			gameObject.rigidbody2D.angularVelocity = Random.Range(-540f,540f);	
		}
		//Rocket object
		else if(gameObject.name == "rocket(Clone)")
		{
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-10.0f*speedmultiplier,-3), Random.Range (-1.0f,1.0f));
			
			//add a little bit randomization to the space stuff
			gameObject.rigidbody2D.velocity = speed;
			gameObject.transform.position = new Vector3(12,Random.Range (-5f,5f),0);
			// Rocket spins slowest of all types, at most a quarter turn a second.
			gameObject.rigidbody2D.angularVelocity = Random.Range(-90f,90f);
		}
		//Sat2 object
		else if(gameObject.name == "sat2(Clone)")
		{
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-10.0f*speedmultiplier,-3), Random.Range (-1.0f,1.0f));
			
			//add a little bit randomization to the space stuff
			gameObject.rigidbody2D.velocity = speed;
			gameObject.transform.position = new Vector3(12,Random.Range (-5f,5f),0);
			gameObject.rigidbody2D.angularVelocity = Random.Range(-360f,360f);
		}
		//Asteroid2 object
		else if(gameObject.name == "asteroid2(Clone)")
		{
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-17.0f*speedmultiplier,-9), Random.Range (-1.0f,0.0f));
			
			//add a little bit randomization to the space stuff
			gameObject.rigidbody2D.velocity = speed;
		    // Same entry band and drift as the first asteroid, but up to twice the spin.
		    gameObject.transform.position = new Vector3(12,Random.Range (0f,5f),0);
			gameObject.rigidbody2D.angularVelocity = Random.Range(-720f,720f);	
		}
		//Tank object
		else if(gameObject.name == "tank(Clone)")
		{
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-10.0f*speedmultiplier,-3), Random.Range (-1.0f,1.0f));
			
			//add a little bit randomization to the space stuff
			gameObject.rigidbody2D.velocity = speed;
			gameObject.transform.position = new Vector3(12,Random.Range (-5f,5f),0);
			gameObject.rigidbody2D.angularVelocity = Random.Range(-180f,180f);
		}
		//dish object
		else if(gameObject.name == "dish(Clone)")
		{
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-20.0f*speedmultiplier,-7), Random.Range (-3.0f,3.0f));
			
			//add a little bit randomization to the scrap
			gameObject.rigidbody2D.velocity = speed;
			gameObject.rigidbody2D.angularVelocity = Random.Range(-720f,720f);
			gameObject.transform.position = new Vector3(12,Random.Range (-5.3f,5.3f),0);
		}
		//BigSat object
		else if(gameObject.name == "bigsat(Clone)")
		{
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-20.0f*speedmultiplier,-7), Random.Range (-3.0f,3.0f));
			
			//add a little bit randomization to the space stuff
			gameObject.rigidbody2D.velocity = speed;
			gameObject.rigidbody2D.angularVelocity = Random.Range(-720f,720f);
			gameObject.transform.position = new Vector3(12,Random.Range (-5.3f,5.3f),0);
		}
		//Scrap3 object
		else if(gameObject.name == "scrapmetal3(Clone)")
		{
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-20.0f*speedmultiplier,-7), Random.Range (-3.0f,3.0f));
			
			//add a little bit randomization to the scrap
			gameObject.rigidbody2D.velocity = speed;
			gameObject.rigidbody2D.angularVelocity = Random.Range(-720f,720f);
			gameObject.transform.position = new Vector3(12,Random.Range (-5.3f,5.3f),0);
		}
		
		//Scrap4 object
		else if(gameObject.name == "scrapmetal4(Clone)")
		{
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-20.0f*speedmultiplier,-7), Random.Range (-3.0f,3.0f));
			
			//add a little bit randomization to the scrap
			gameObject.rigidbody2D.velocity = speed;
			gameObject.rigidbody2D.angularVelocity = Random.Range(-720f,720f);
			gameObject.transform.position = new Vector3(12,Random.Range (-5.3f,5.3f),0);
		}
		//Scrap1 object
		else if(gameObject.name == "scrapmetal1(Clone)")
		{
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-20.0f*speedmultiplier,-7), Random.Range (-3.0f,3.0f));
			
			//add a little bit randomization to the scrap
			gameObject.rigidbody2D.velocity = speed;
			gameObject.rigidbody2D.angularVelocity = Random.Range(-720f,720f);
			gameObject.transform.position = new Vector3(12,Random.Range (-5.3f,5.3f),0);
		}
		//Sputnik object
		else if(gameObject.name == "sputnik(Clone)")
		{
			gameObject.transform.parent = Foreground.transform;
			
			//initialize speed
			speed = new Vector2(Random.Range(-10.0f*speedmultiplier,-3), Random.Range (-1.0f,1.0f));
			
			//add a little bit randomization to the space stuff
			gameObject.rigidbody2D.velocity = speed;
			gameObject.transform.position = new Vector3(12,Random.Range (-5f,5f),0);
			gameObject.rigidbody2D.angularVelocity = Random.Range(-360f,360f);
		}
	}
}
