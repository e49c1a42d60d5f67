/*
 * Fires at the player's fire rate while the fire zone or the Space key is active. In FixedUpdate
 * it turns the touch pad direction into velocity, clamps the position to Boundary, and banks the
 * ship by its vertical speed. Both stop while the player is dead or the game has finished.
 */
using UnityEngine;
using Evmeza.Utility;

[System.Serializable]
public class Boundary
{
	public float xMin, xMax, yMin, yMax;
}

public class PlayerMovement : MonoBehaviour
{
    public float speed;
    public float tilt;
    public Boundary boundary;
    public SimpleTouchPad touchZone;
    public FireZone fireZone;

	private Rigidbody rb;
    private float nextFire;
    private Player mPlayer;

    void Start ()
	{
		rb = GetComponent<Rigidbody> ();
        mPlayer = GetComponent<Player>();

    }

    void Update ()
	{
        if (fireZone.CanFire || Input.GetKeyDown(KeyCode.Space))
        {
            // Example: with fireRate 0.25, a shot at time 10 blocks the next shot until after
            // 10.25.
            if (Time.time > nextFire)
            {
                if (mPlayer.IsDead || GameController.Instance.IsFinishGame)
                    return;

                nextFire = Time.time + mPlayer.fireRate;

                mPlayer.ShotProyectil();
            }
        }
    }

    void FixedUpdate ()
	{
        if (mPlayer.IsDead || GameController.Instance.IsFinishGame)
            return;

        Vector2 direction = touchZone.GetDirection();
        rb.velocity = direction * speed;
        // Clamping comes after the velocity is set, so the ship is pulled back inside the bounds
        // on every physics step.
        rb.position = new Vector3(Mathf.Clamp (rb.position.x, boundary.xMin, boundary.xMax), Mathf.Clamp (rb.position.y, boundary.yMin, boundary.yMax));
		rb.rotation = Quaternion.Euler (0,90, rb.velocity.y * -tilt - 90);
	}    
    
}
