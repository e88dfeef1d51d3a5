/*
 * Runs the player ship in the shooter: movement up to a right bound, firing while alive, and an
 * enemy touch that squashes the ship, stops its fire and then restores it at the start position.
 */
using UnityEngine;
using Xunit;

public class ShipTests : SceneTest {
	static int Bullets () => Object.FindObjectsOfType (typeof (SingleBulletScript)).Length;

	[Fact]
	public void MovesInsideItsBoundsFiresWhileAliveAndAnEnemyTouchSquashesItThenPutsItBack () {
		var ship = Add<ShmupPlayer> ();
		ship.trans = ship.transform;
		ship.Speed = 60f;
		ship.thisAudio = Source ();
		ship.gameObject.AddComponent<Collider2D> ();
		var bullet = Add<SingleBulletScript> ();
		bullet.trans = bullet.transform;
		bullet.Speed = 100f;
		// Registered as a prefab so the ship's firing can instantiate copies of it.
		Player.Prefab (bullet.gameObject);
		ship.Bullet = bullet.gameObject;

		Input.SetAxis ("Horizontal", 1f);
		Run (1f);
		Assert.InRange (ship.trans.localPosition.x, 59f, 61f);
		// Starting at 149.5 and held right for half a second, the ship ends between 150 and 151,
		// its right bound.
		ship.trans.localPosition = new Vector3 (149.5f, 0f, 0f);
		Run (0.5f);
		Assert.InRange (ship.trans.localPosition.x, 150f, 151f);
		Input.SetAxis ("Horizontal", 0f);

		// Roughly ten shots a second over the 1.5 seconds held, and each shot climbs about 10
		// units in 0.1 seconds at speed 100.
		Assert.InRange (Bullets (), 13, 19);
		var shot = (SingleBulletScript)Object.FindObjectsOfType (typeof (SingleBulletScript)) [0];
		float y = shot.trans.position.y;
		Run (0.1f);
		Assert.InRange (shot.trans.position.y - y, 9f, 11f);

		var enemy = Obj ();
		enemy.tag = "Enemy";
		enemy.AddComponent<Collider2D> ();
		enemy.transform.position = ship.trans.position;
		Run (0.1f);
		// Moved away after the touch so the enemy cannot hit again.
		enemy.transform.position = new Vector3 (-500f, 0f, 0f);
		Assert.InRange (ship.HitTimer, 1f, 1.2f);
		Assert.True (ship.thisAudio.isPlaying);
		// No shots are fired while hit, and the ship is flattened to zero y scale.
		int fired = Bullets ();
		Run (1.5f);
		Assert.Equal (fired, Bullets ());
		Assert.Equal (0f, ship.trans.localScale.y);

		// About 3.2 seconds after the hit, the timer is back to 0, the ship is at x 0 and its y
		// scale is 10.
		Run (1.6f);
		Assert.Equal (0f, ship.HitTimer);
		Assert.Equal (0f, ship.trans.localPosition.x);
		Assert.Equal (10f, ship.trans.localScale.y);
	}
}
