/*
 * Drives the player each frame while it is alive and has not won. It wraps x across the camera
 * edges, infers rising or falling from the change in y, reads a and d for facing, and picks a
 * sprite. Rising makes the collider a trigger so platforms are passed from below, and falling
 * makes it solid again. Boost and win arrive as notifications, and touching a laser-tagged object
 * posts died.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {

	public static readonly string TAG = "player";
	public static readonly string LASER = "laser";
	
	private SpriteRenderer spriteRender;
	private BoxCollider2D collider;
	
	/// <summary>
	/// min and max are the world corners of the viewport, captured once in Start. pos holds last
	/// frame's position for the rising or falling test.
	/// </summary>
	private Vector2 min, max, pos;
	
	private bool playerUp, isDied, isBoost, isWin;
	private PlayerState playerState;
	public Transform winPosition;
	public PlayerMove playerMove;
	
	public Sprite jumpLeft, jumpRight, fallLeft, fallRight, boostLeft, boostRight;
	public Sprite died;
	
	public AudioClip boostSound, diedSound;
	
	void Start () {
		spriteRender = GetComponent<SpriteRenderer>();
		collider = GetComponent<BoxCollider2D>();
		
		min = Camera.main.ViewportToWorldPoint (new Vector2(0, 0));
		max = Camera.main.ViewportToWorldPoint (new Vector2(1, 1));
		
		pos = transform.position;
		
		playerState = PlayerState.JUMP_LEFT;
		
		playerMove = PlayerMove.LEFT;

		NotificationCenter.DefaultCenter.AddObserver(this, "boost");
		NotificationCenter.DefaultCenter.AddObserver(this, "win");
	}
	
	void Update () {
		if (!isDied && !isWin) {
			Vector2 currPos = transform.position;
			if (currPos.x <= min.x) {
				transform.position = new Vector2 (max.x, transform.position.y);
			}
			else if (currPos.x >= max.x) {
				transform.position = new Vector2 (min.x, transform.position.y);
			}
			
			// An equal y leaves the flags as they were, so a frame at the top of an arc keeps the
			// last state.
			if (pos.y < transform.position.y) {
				collider.isTrigger = true;
				playerUp = true;
			} else if(pos.y > transform.position.y) {
				collider.isTrigger = false;
				playerUp = false;
				isBoost = false;
			}
			
			pos = transform.position;
			
			if(Input.GetButtonDown("a")) {
				playerMove = PlayerMove.LEFT;
			}else if(Input.GetButtonDown("d")) {
				playerMove = PlayerMove.RIGHT;
			}

			if (playerUp) {
				if (playerMove == PlayerMove.LEFT) {
					if(isBoost)
						playerState = PlayerState.BOOST_LEFT;
					else
						playerState = PlayerState.JUMP_RIGHT;
				} else {
					if(isBoost)
						playerState = PlayerState.BOOST_RIGHT;
					else
						playerState = PlayerState.JUMP_LEFT;
				}
			} else {
				if (playerMove == PlayerMove.RIGHT) {
					playerState = PlayerState.FALL_RIGHT;
				} else {
					playerState = PlayerState.FALL_LEFT;
				}
			}
			
			setPlayerState(playerState);
		}

		if(isWin) {
			rigidbody2D.velocity = Vector2.zero;
			// Using Time.deltaTime as the factor moves a fraction of the remaining distance each
			// frame, so the approach slows as it nears winPosition.
			transform.position = Vector2.Lerp(transform.position, winPosition.position, 1 * Time.deltaTime);
		}
	}
	
	void OnCollisionEnter2D(Collision2D col) {
		if(col.gameObject.tag.Equals(LASER)) {
			playerDied();
			isDied = true;
			setPlayerState(PlayerState.DIED);
			rigidbody2D.AddForce(new Vector2(0, 300));
			// Making the collider a trigger after the upward push lets the body drop through
			// everything below it.
			collider.isTrigger = true;
			NotificationCenter.DefaultCenter.PostNotification(this, "died");
			AudioSource.PlayClipAtPoint(diedSound, transform.position);
		}
	}
	
	private void setPlayerState(PlayerState state) {
		switch(state) {
		case PlayerState.JUMP_LEFT:
			spriteRender.sprite = jumpRight;
			break;
		case PlayerState.JUMP_RIGHT:
			spriteRender.sprite = jumpLeft;
			break;
		case PlayerState.FALL_LEFT:
			spriteRender.sprite = fallLeft;
			break;
		case PlayerState.FALL_RIGHT:
			spriteRender.sprite = fallRight;
			break;
		case PlayerState.BOOST_LEFT:
			spriteRender.sprite = boostLeft;
			break;
		case PlayerState.BOOST_RIGHT:
			spriteRender.sprite = boostRight;
			break;
		case PlayerState.DIED:
			spriteRender.sprite = died;
			break;
		}
	}
	
	public void boost() {
		if (!isDied && !isWin){
			rigidbody2D.velocity = Vector2.zero;
			// Zeroing velocity first makes the 800 push give the same lift whether the player was
			// rising or falling.
			rigidbody2D.AddForce(new Vector2(0, 800));
			AudioSource.PlayClipAtPoint(boostSound, transform.position);
			StartCoroutine(boostUp());
		}
	}

	IEnumerator boostUp() {
		// isBoost is set only after a 0.05 second delay, when the push has the body rising. If it
		// were set while the body was still falling, the next Update would clear it.
		yield return new WaitForSeconds (0.05f);
		isBoost = true;
	}

	public void win() {
		isWin = true;
		StartCoroutine(setKinematic());
	}

	IEnumerator setKinematic() {
		yield return new WaitForSeconds (1f);
		rigidbody2D.isKinematic = true;
	}
	
	private void playerDied() {

	}
	
	public enum PlayerMove{
		LEFT, RIGHT
	}
	
	private enum PlayerState {
		JUMP_LEFT, JUMP_RIGHT, FALL_LEFT, FALL_RIGHT,
		BOOST_LEFT, BOOST_RIGHT, DIED
	}
}
