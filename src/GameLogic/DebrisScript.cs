/*
 * Runs on debris pieces and on rocket clones. It deletes any object, other than the one named
 * spacecraft, that drifts outside x -12 to 13, and it pushes rockets forward. On a collision with
 * an intact object on layer 8, it frees that part, plays its explosion and marks it destroyed. A
 * hit on the spacecraft calls ControlScript.destroyShip instead. Two Play Games achievements are
 * reported at 100 percent through Social.ReportProgress.
 */
using UnityEngine;

public class DebrisScript : MonoBehaviour {
    GameObject Foreground;
    private bool isDestroyed;
    DebrisScript targetDebrisScript;
    private ControlScript controlScript;
    
	// Use this for initialization
	void Start () {
        Foreground = GameObject.Find("Foreground");
        // controlScript is only looked up in the scene named GameScene, and it stays null in any
        // other scene.
        if (Application.loadedLevelName == "GameScene") {
            controlScript = GameObject.Find("spacecraft").GetComponent<ControlScript>();
        }
    }
    
    // Update is called once per frame
    void Update () {
        if (transform.position.x < -12.0f || transform.position.x > 13.0f) {
            if (gameObject.name != "spacecraft") {
                Destroy(gameObject);
            }
        }
 
    }

    void FixedUpdate() {
        if ( gameObject.name == "rocket(Clone)"){
            // Applies a force of magnitude 10 opposite the rocket's local right axis every physics
            // step, so the rocket keeps accelerating.
            rigidbody2D.AddForce(new Vector2(-transform.right.x*10, -transform.right.y*10));
        }

    }
    
    void OnCollisionEnter2D(Collision2D coll) {
        targetDebrisScript = coll.gameObject.GetComponent<DebrisScript>();
        // Skips this object's own children and parts already marked destroyed, so a second hit
        // won't replay the explosion. Removing the HingeJoint2D and reparenting to Foreground lets
        // the part drift loose.
        if (coll.gameObject.layer == 8 && coll.gameObject.transform.parent != gameObject.transform && !targetDebrisScript.isDestroyed) {
            Destroy(coll.gameObject.GetComponent("HingeJoint2D"));
            coll.gameObject.transform.parent = Foreground.transform;
            GameObject explosion = coll.gameObject.transform.Find("Small Explosion").gameObject;
            explosion.particleSystem.Play();
            // These two parts have a Light child whose particle effect is turned off when they are
            // hit.
            if (coll.gameObject.name == "comsatdish" || coll.gameObject.name == "sputnik_antenna") {
                GameObject light = coll.gameObject.transform.Find("Light").gameObject;
                light.particleSystem.Stop();
            }
            targetDebrisScript.isDestroyed = true;
        }
        else if (coll.gameObject.name == "spacecraft" && gameObject.name != "solar panel left" && gameObject.name != "solar panel right") {
            controlScript.destroyShip();
        }
		// A solar panel hit by anything but the spacecraft grants one achievement, and a rocket
		// clone hitting the spacecraft grants the other. Both callbacks ignore the success flag.
		if (gameObject.name != "spacecraft") {
		if(coll.gameObject.name == "solar panel left" || coll.gameObject.name == "solar panel right") {
				Social.ReportProgress(GPGSIds.achievement_collidedeliminator, 100f, (bool success) => {
				});
			}
		}
		if (gameObject.name == "rocket(Clone)" && coll.gameObject.name == "spacecraft") {
			Social.ReportProgress(GPGSIds.achievement_rocketdodger, 100f, (bool success) => {
			});

		}
    }
}
