using UnityEngine;

public class ScrollScript : MonoBehaviour {

	//scrolling speed
	public float speed;
	//name of object
	public string layername;
	//where it starts out
	public Vector3 positionvector;
	//interface to pausing and general UI
	private GUIScript guiscript;
	/// <summary>
	/// Start position is also the wrap-back target in Update.
	/// </summary>
	void Awake()
	{
		transform.position = positionvector;
		
		guiscript = GameObject.Find("Scripts").GetComponent<GUIScript>();
	}
	void Update () 
	{
		//only update position if game has not been paused and they are still flying
		if(!guiscript.paused)
		{
			// Moves by speed per frame, not per second, so scroll rate follows the frame rate.
			transform.Translate(-speed,0,0);
			// Wraps once x passes minus the width of the sprite on the object named layername;
			// that object must have a SpriteRenderer.
			if(transform.position.x <-GameObject.Find(layername).GetComponent<SpriteRenderer>().sprite.bounds.size.x)
			{
				transform.position = positionvector;

			}
		}
	}
}
