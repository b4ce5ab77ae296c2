/*
 * Drives the player ship. Each frame, Update takes vertical input from the keyboard axis or,
 * failing that, from GUIScript.movementY, zeroes it at the screen edges and stores a velocity.
 * FixedUpdate then applies that velocity, pins the x position and turns the ship back toward 270
 * degrees. The RCS particle thrusters play only while the input is between its rest and full
 * values. DebrisScript calls destroyShip, which sets destroyed, and once destroyed is set both
 * update loops stop acting.
 */
using UnityEngine;

public class ControlScript : MonoBehaviour {
    public Vector2 speed;
    public Camera maincamera;
    public Sprite spacecraft_destroyed;
    
    private Vector2 movement;
    private bool RCSfiring;
    private Vector2 position;
    private Vector3 rcsangle;
    private float inputY;
    private float previousInputY;
    public GUIScript guiscript;
    
    public GameObject RCS1;
    public GameObject RCS2;
    public GameObject explosion1;
    public GameObject explosion2;
    
    private ParticleSystem RCSemitter;
    public bool destroyed;

    void Awake() {
        previousInputY = 0.0f;
        destroyed = false;
    }
    
    void Update() {
        if (!destroyed && !guiscript.paused) {
            Vector3 screenpoint = maincamera.WorldToScreenPoint(transform.position);
            // Any non-zero axis value takes priority over the touch value from GUIScript.
            if (Input.GetAxis("Vertical") > 0 || Input.GetAxis("Vertical") < 0) {
                inputY = Input.GetAxis("Vertical");
            }
            else if (guiscript.movementY > 0 || guiscript.movementY < 0) {
                inputY = guiscript.movementY;
            }
            else {
                inputY = 0.0f;
            }
            
            // Input that would push the ship further past the bottom (screen y below 0) or the top
            // (above pixelHeight) is zeroed, but input back toward the view still passes.
            if ((screenpoint.y < 0 && inputY < 0) || (screenpoint.y > maincamera.pixelHeight && inputY > 0))
                inputY = 0.0f; 
            movement = new Vector2(0, speed.y * inputY);
            rcsangle = RCS1.transform.localEulerAngles;
            rcsangle.y = 270.0f;
            rcsangle.z = 0.0f;
            // A fractional input means GUIScript is still ramping it in 0.1 steps, so the
            // thrusters show. For example, 0.3 rising to 0.4 sets x to 180, and 0.4 falling to 0.2
            // sets x to 0. An unchanged value keeps the last angle.
            if (inputY != 1.0f && inputY != 0.0f && inputY != -1.0f) {
                if (inputY > previousInputY) {
                    rcsangle.x = 180.0f;
                    RCS1.transform.localEulerAngles = rcsangle;
                    RCS2.transform.localEulerAngles = rcsangle;
                }
                else if (inputY < previousInputY) {
                    rcsangle.x = 0.0f;
                    RCS1.transform.localEulerAngles = rcsangle;
                    RCS2.transform.localEulerAngles = rcsangle;
                }
                
                RCS1.particleSystem.Play();
                RCS2.particleSystem.Play();
            }
            else if (inputY == 0.0f || inputY == 1.0f || inputY == -1.0f) {
                RCS1.particleSystem.Stop();
                RCS2.particleSystem.Stop();
            }
            // This is compared next frame to decide whether the input rose or fell.
            previousInputY = inputY;
        }
    }
    
    void FixedUpdate() {
        if (!destroyed && !guiscript.paused) {
            position = transform.position;
            // Only y may change: x is reset to this constant every physics step, so a collision
            // can't push the ship sideways.
            position.x = -6.739387f;
            transform.position = position;
            
            rigidbody2D.velocity = movement;
            // Outside 268 to 272 degrees, a torque of 2 pushes the ship back with angular drag 5.
            // Inside that band, a drag of 20 damps the remaining spin.
            if (transform.eulerAngles.z>272.0f) {
                rigidbody2D.AddTorque(-2.0f);
                rigidbody2D.angularDrag = 5.0f;
            }
            else if (transform.eulerAngles.z<268.0f) {
                rigidbody2D.AddTorque(2.0f);
                rigidbody2D.angularDrag = 5.0f;
            }
            else if (transform.eulerAngles.z >= 268.0f || transform.eulerAngles.z <= 272.0f) {
                rigidbody2D.angularDrag = 20.0f;
            }
        }
    }
    
    public void destroyShip() {
        // The guard makes repeated hits harmless, so the explosions and the sprite swap happen
        // once.
        if (!destroyed) {
            explosion1.particleSystem.Play();
            explosion2.particleSystem.Play();
            RCS1.particleSystem.Stop();
            RCS2.particleSystem.Stop();
            gameObject.GetComponent<SpriteRenderer>().sprite = spacecraft_destroyed;
            // The wreck spins freely, because FixedUpdate no longer corrects its rotation once
            // destroyed is set.
            rigidbody2D.angularDrag = 0.0f;
            destroyed = true;
        }
    }
       
}
