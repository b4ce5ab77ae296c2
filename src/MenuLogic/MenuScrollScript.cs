using UnityEngine;

/// <summary>
/// Same wrap-around scroll as ScrollScript, but with no pause check.
/// </summary>
public class MenuScrollScript : MonoBehaviour 
{

	//scrolling speed of background
	public float speed;
	//name of background object, used in checking the bounds
	public string layername;
	//starting position of scrolling background (used twice to leapfrog across screen)
	public Vector3 positionvector;
	
	//script which handles general UI and pausing
	private GUIScript guiscript;
	
	void Awake()
	{
		transform.position = positionvector;
	}
	void Update () 
	{

		// Speed is per frame, so the scroll rate depends on frame rate.
		transform.Translate(-speed,0,0);
	
		// Requires an object named layername with a SpriteRenderer; wraps once x passes minus its
		// sprite width.
		if(transform.position.x <-GameObject.Find(layername).GetComponent<SpriteRenderer>().sprite.bounds.size.x)
		{
			transform.position = positionvector;

		}
	}
}
