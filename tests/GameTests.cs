/*
 * Drives the host's entry points directly and checks the objects' fields after each step. Host,
 * the object list, Time and PlayerPrefs are static and shared, so tests run one at a time; each
 * begins with Host.build, which destroys the previous screen, but stored scores and Time carry
 * over from earlier tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job through the screens that the host builds, as a loaded scene holds them.
/// </summary>
public class GameTests {

	/// <summary>
	/// These helpers read the current screen's objects, so they are valid only after a gameplay
	/// build.
	/// </summary>
	static iGUICode_gameplay gui { get { return (iGUICode_gameplay) Host.gui; } }
	static Transform player { get { return Host.player.transform; } }
	static string sprite { get { return Host.player.GetComponent<SpriteRenderer> ().sprite.name; } }

	[Fact]
	public void landingClickLoadsItsScreen () {
		Host.build (SceneManager.LANDING);
		Host.click ("btnStart");
		Assert.Equal (SceneManager.GAMEPLAY, Application.loadedLevelName);
	}

	[Fact]
	public void scoreScreenShowsStoredHighScore () {
		StorageManager.saveScore (42);
		Host.build (SceneManager.HIGH_SCORE);
		Assert.Equal ("42", ((iGUICode_score) Host.gui).label1.label.text);
	}

	[Fact]
	public void diedReachesLiveCoinsOnly () {
		Host.build (SceneManager.GAMEPLAY);
		Host.touch ("coin");
		Host.touch ("laser");
		// After the laser ends the game, a second coin must add nothing, and the spaceship must
		// still have no vertical speed.
		Host.touch ("coin");
		Host.frames (1);
		Assert.Equal ("10", gui.label1.label.text);
		Assert.Equal (0, GameObject.Find ("spaceship").rigidbody2D.velocity.y);
	}

	[Fact]
	public void twoCoinsAddTheirPoints () {
		Host.build (SceneManager.GAMEPLAY);
		Host.touch ("coin");
		Host.touch ("coin");
		Assert.Equal ("20", gui.label1.label.text);
	}

	[Fact]
	public void laserShowsFinishButtonsAndKeepsHigherScore () {
		// A stored 15 beats the first run's 10 and is kept; the second run's 20 replaces it.
		StorageManager.saveScore (15);
		Host.build (SceneManager.GAMEPLAY);
		Host.touch ("coin");
		Host.touch ("laser");
		Assert.True (gui.btnHS.enabled && gui.btnRestart.enabled && gui.btnMainMenu.enabled);
		Assert.Equal (15, StorageManager.getSaveScore ());
		Host.build (SceneManager.GAMEPLAY);
		Host.touch ("coin");
		Host.touch ("coin");
		Host.touch ("laser");
		Host.click ("btnHS");
		// The click only loads the level name, so the score screen is built here, as Main would
		// do.
		Host.build (Application.loadedLevelName);
		Assert.Equal ("20", ((iGUICode_score) Host.gui).label1.label.text);
	}

	[Fact]
	public void pauseStopsTimeUntilResume () {
		Host.build (SceneManager.GAMEPLAY);
		GameObject.Find ("gameManager").SendMessage ("OnApplicationPause", true);
		Assert.True (gui.btnResume.enabled);
		Assert.Equal (0, Time.timeScale);
		Host.click ("btnResume");
		Assert.False (gui.btnResume.enabled);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void brickSendsPlayerUpThroughBricksThenLandsSolid () {
		Host.build (SceneManager.GAMEPLAY);
		// One frame runs Start on every component before the touch.
		Host.frames (1);
		Host.touch ("brick");
		Host.frames (5);
		Assert.True (player.position.y > 0 && Host.player.GetComponent<Collider2D> ().isTrigger);
		Assert.Equal ("jumpLeft", sprite);
		Host.frames (60);
		Assert.False (Host.player.GetComponent<Collider2D> ().isTrigger);
		Assert.Equal ("fallLeft", sprite);
	}

	[Fact]
	public void keysTurnThePlayer () {
		Host.build (SceneManager.GAMEPLAY);
		// Set directly, since frames clears it after each frame.
		Input.buttonDown = "d";
		Host.frames (1);
		Assert.Equal ("fallRight", sprite);
		Input.buttonDown = "a";
		Host.frames (1);
		Assert.Equal ("fallLeft", sprite);
	}

	[Fact]
	public void leavingTheEdgeWraps () {
		Host.build (SceneManager.GAMEPLAY);
		// The view's half-width is 5 × 0.6 = 3, so x 5 lies past the right edge; with the camera
		// at x 0 the player should wrap to -3.
		player.position = new Vector3 (5, 0, 0);
		Host.frames (1);
		Assert.Equal (Camera.main.ViewportToWorldPoint (Vector3.zero).x, player.position.x);
	}

	[Fact]
	public void poolLaysBricksInBandsAcrossTheView () {
		Host.build (SceneManager.GAMEPLAY);
		// Skip(1) drops the template brick built by the host, leaving the pool's 10 copies, each
		// in its band [5i, 5i+4] and within the view's ±3.
		GameObject[] bricks = UnityEngine.Object.objects.Where (o => o.name == "brick").Skip (1).ToArray ();
		Assert.Equal (10, bricks.Length);
		for (int i = 0; i < bricks.Length; i++) {
			Vector3 at = bricks[i].transform.position;
			Assert.InRange (at.y, i * 5, i * 5 + 4);
			Assert.InRange (at.x, -3, 3);
		}
	}

	[Fact]
	public void boostPickupOffersOneBoost () {
		Host.build (SceneManager.GAMEPLAY);
		Host.touch ("boost");
		Assert.True (gui.btnBoost.enabled);
		Host.click ("btnBoost");
		Host.frames (5);
		Assert.Equal ("boostLeft", sprite);
		Assert.False (gui.btnBoost.enabled);
	}

	[Fact]
	public void afterDiedBoostIsIgnoredAndCameraStops () {
		Host.build (SceneManager.GAMEPLAY);
		Host.touch ("laser");
		Host.touch ("boost");
		float y = Camera.main.transform.position.y;
		Host.frames (30);
		Assert.False (gui.btnBoost.enabled);
		Assert.Equal (y, Camera.main.transform.position.y);
	}

	[Fact]
	public void laserBeamFollowsItsEnds () {
		Host.build (SceneManager.GAMEPLAY);
		Laser laser = GameObject.Find ("laser").GetComponent<Laser> ();
		laser.endPoint.position = new Vector3 (5, 31, 0);
		Host.frames (1);
		Assert.Equal (31, laser.GetComponent<LineRenderer> ().points[1].y);
	}

	[Fact]
	public void winGlidesPlayerIntoTheRisingSpaceship () {
		Host.build (SceneManager.GAMEPLAY);
		Host.touch ("win");
		// 100 frames come to 2 s.
		Host.frames (100);
		Assert.InRange (player.position.y, 40, 55);
		Assert.True (GameObject.Find ("spaceship").transform.position.y > 55);
	}

	[Fact]
	public void scrollingMovesTheBackground () {
		Host.build (SceneManager.GAMEPLAY);
		Host.frames (10);
		// 10 frames of 0.02 s come to 0.2 s; the background is expected 0.2 lower, to 4 decimal
		// places.
		Assert.Equal (-0.2f, GameObject.Find ("background").transform.position.y, 4);
	}
}
