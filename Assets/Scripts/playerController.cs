/*
 * Drives a 2D character. Update reads input and the ground check and only sets flags; FixedUpdate
 * applies those flags to the Rigidbody2D and clears them. h, set by ApplyDashForce and
 * StopDashForce, controls horizontal motion. A jump press on the ground jumps, a press in the air
 * slams down, and releasing in the air cuts the jump short.
 */
using UnityEngine;

public class playerController : MonoBehaviour
{
	float h;
	
	private float xMin = -11f;
	private float xMax = 11f;
	private float yMin = -11f;
	private float yMax = 11f;
	private float zMin = -6f;
	private float zMax = 1f;
	
	GameObject thisGameObj;
	
	[HideInInspector]
	private bool jump;
	private bool fall;
	
	public float force = 30f;
	public float speed = 100f;
	
	public float moveForce = 400f;
	public float maxSpeed = 5f;
	public float jumpForce = 580f;
	private Transform groundCheck;
	private bool grounded;
	
	[HideInInspector]
	public bool facingRight = true;
	
	public float jumpForce2 = 700f;
	
	public float jumpShortSpeed = 20f;
	public float jumpSpeed = 30f;
	private float fallSpeed = -30f;
	
	Animator anim;
	
	public AudioClip jumpsound;
	public AudioClip impactsound;
	private Vector2 velocity;
	private bool jumpCancel;
	
	private float pressCount;
	
	private float jumpAmount;
	private float moveAmount;

	private float dashForce = 0.5f;
	private float dashForceZero;
	
	private bool triggerJump;
	
	private AudioObject audioInstanceObj;

	void Awake() {
		thisGameObj = gameObject;
		
		groundCheck = thisGameObj.transform.Find("groundCheck");
		anim = GetComponent<Animator>();
	}

	void Start (){
		jumpCancel = false;
		jump = false;
	}

	void Update()
	{
		// Linecast from the body to the groundCheck child, hitting only the ground layer.
		grounded = Physics2D.Linecast(thisGameObj.transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("ground"));

		if (grounded) {
			anim.SetBool("Run", true);
		}
		else {
			anim.SetBool("Run", false);
		}

			// && binds tighter than ||, so this reads (grounded and pressed) or (grounded and
			// triggered).
			if (grounded && Input.GetButtonDown ("Jump") || grounded && triggerJump) {
				pressCount += Time.deltaTime;
				
				jump = true;
				
				
				triggerJump = false;
			} else if (!grounded && Input.GetButtonDown ("Jump") || !grounded && triggerJump) {
				fall = true;
			} else if (!grounded && Input.GetButtonUp ("Jump")) {
				jumpCancel = true;
			} 

		if (!AudioController.IsPlaying ("jump_sfx") && audioInstanceObj != null) {	
			Destroy (audioInstanceObj.gameObject);
		}
	}

	void FixedUpdate()
	{

			// Keeps the character inside x and y of -11 to 11 and z of -6 to 1.
			thisGameObj.transform.position = new Vector3 (Mathf.Clamp (thisGameObj.transform.position.x, xMin, xMax),
			                                             Mathf.Clamp (thisGameObj.transform.position.y, yMin, yMax), Mathf.Clamp (thisGameObj.transform.position.z, zMin, zMax));


		
		if (h > 0) {
			// With a dash h of 0.5, a force of 50 is added while vx times 0.5 is under 5, and the
			// next check then caps the speed in either direction at maxSpeed, 5.
			if (thisGameObj.rigidbody2D.velocity.x * h < maxSpeed)
				thisGameObj.rigidbody2D.AddForce(new Vector2(h * speed, 0));

			if(Mathf.Abs(thisGameObj.rigidbody2D.velocity.x) > maxSpeed)
				thisGameObj.rigidbody2D.velocity = new Vector2(Mathf.Sign(thisGameObj.rigidbody2D.velocity.x) * maxSpeed, thisGameObj.rigidbody2D.velocity.y);
		}
		
		if (grounded) {
			// Without a dash, x velocity is forced to -6 on the ground and -0.1 in the air on
			// every step.
			if (h <= 0) {
				Vector3 tmpX = thisGameObj.rigidbody2D.velocity;
				tmpX.x = -6f;
				thisGameObj.rigidbody2D.velocity = tmpX;
			}
		} else {
			if (h <= 0) {
				
				Vector3 tmpX = thisGameObj.rigidbody2D.velocity;
				tmpX.x = -0.1f;
				thisGameObj.rigidbody2D.velocity = tmpX;
				
			}
		}
				
		if (jump) {

			anim.SetTrigger("Jump");
			
			audioInstanceObj = AudioController.Play("jump_sfx");

			rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, jumpSpeed);
			
			jump = false;
		}

		if (jumpCancel) {
			// Variable-height jump: if the character is still rising faster than 20, its upward
			// speed is clamped to 20.
			if (rigidbody2D.velocity.y > jumpShortSpeed) {
				rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, jumpShortSpeed);
			}
			
			jumpCancel = false;
		}
		
		if (!jump && !grounded) {
		} else {
			anim.SetBool("Run", true);
		}
		
		if (fall) {
			// Fall is handled after jump, so its downward speed of -30 wins if both are pending in
			// the same step.
			rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, fallSpeed);			
			fall = false;
			triggerJump = false;
		}
	}

	void Flip()
	{

		facingRight = !facingRight;
		
		Vector3 theScale = thisGameObj.transform.localScale;
		theScale.x *= -1;
		thisGameObj.transform.localScale = theScale;

	}
	
	public void SetJumpTrigger(bool toJump) {
		triggerJump = toJump;	
	}
	
	public void ApplyDashForce() {
		h = dashForce;
	}
	
	public void StopDashForce() {
		h = dashForceZero;
	}
	
	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag == "ground") {
		}
		
		if (col.collider.gameObject.tag == "body") {
			anim.SetTrigger("Death");
		}

	}
	
	public bool IsGrounded() {
		return grounded;	
	}

	public bool GetTriggerJumpValue() {
		return triggerJump;
	}
}
