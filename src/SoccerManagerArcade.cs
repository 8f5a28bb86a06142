/*
 * Spawns balls and kicking players in arcade mode, one wave at a time. Update calls ProcessSpawn
 * only while canSpawn is set and the game is Playing. ProcessSpawn picks a normal or special wave
 * and sets the shared kick fields. It then spawns at once or schedules spawns with Invoke, and
 * clears canSpawn. Every ball is kept in the static liveSoccers list, and ReduceLiveSoccer turns
 * spawning back on when that list empties. Reset clears the list, cancels scheduled spawns and
 * destroys the player and every object tagged Soccer or Effect.
 */
using System.Collections.Generic;
using UnityEngine;
using GameAnalyticsSDK;

public class SoccerManagerArcade : MonoBehaviour {
	/// <summary>
	/// Delay in seconds between a special wave's on-screen announcement and its first ball.
	/// </summary>
	private const float ACTIVE_SPECIAL_BALL_TIME = 1.5f;
	private const float SPAW_INTERVAL = 1f;

	public Transform spawnPoint;
	
	public GameObject[] soccers;
	public GameObject[] effects;
	public GameObject soccerLife;
	public GameObject soccerShoe;
	public GameObject soccerStatic;
	public GameObject[] players;
	public GameObject target;

	/// <summary>
	/// Static so the static ReduceLiveSoccer and Reset can reach them; canSpawn is true only while
	/// no wave is pending.
	/// </summary>
	private static List<GameObject> liveSoccers = new List<GameObject>();
	private static bool canSpawn = true;
	private static GameObject livePlayer;

	/// <summary>
	/// Per-wave kick settings written by ProcessSpawn and read when a ball is created, including
	/// balls spawned later by Invoke.
	/// </summary>
	private float bananaForce;
	private float kickForce;
	private Vector3 kickDirection;
	private BallStyle style;

	public static int LiveCount {
		get {
			return liveSoccers.Count;
		}
	}

	void Update () {
		if (canSpawn && GameManager.currentState == GameState.Playing) {
	 	 	ProcessSpawn();
		}
	}	

	private void ProcessSpawn() {
		// Mathf.Lerp clamps its factor to 0..1, so the cap is 70 up to 120 s of play and 90 from
		// 240 s; at 180 s it is 80. A roll above 60 makes a special wave, about 10 in 70 early and
		// 30 in 90 late.
		float maxNomalRate = Mathf.Lerp(70, 90, (GameManager.playingTime - 120) / 120);
		
		kickForce = GetKickForce();
		kickDirection = GetKickDirection();
		bananaForce = 0;
		float normalRateRanData = Random.Range(0, maxNomalRate);
		if (normalRateRanData > 60 && GameManager.playingTime > 10 && LevelManager.CurrentLevel > 0) {
			// non normal
			switch (Random.Range(0, (LevelManager.CurrentLevel + 1) /2)) {
				case 0:
					// banana kick
					bananaForce = CaculateBananaForce();
					Display.ShowBanana(-320);
					style = BallStyle.Banana;
					// Drops any spawns still scheduled on this component before the new wave's
					// delayed spawns are scheduled.
					CancelInvoke();
					Invoke("ProcessSpawnSoccer", ACTIVE_SPECIAL_BALL_TIME);
					Invoke("ProcessSpawnPlayer", ACTIVE_SPECIAL_BALL_TIME);
					break;
				case 1:
				//thunderstrike
					kickForce = GetThunderKickForce();
					kickDirection = GetThunderKickDirection();
					Display.ShowThunder(-320);
					style = BallStyle.Thunder;
					CancelInvoke();
					Invoke("ProcessSpawnSoccer", ACTIVE_SPECIAL_BALL_TIME);
					Invoke("ProcessSpawnPlayer", ACTIVE_SPECIAL_BALL_TIME);
					break;
				case 2:
				//KickYourTrouble
					style = BallStyle.Normal;
					// Spawns at once with no announcement: one player plus a static ball and a
					// shoe ball, both added to liveSoccers.
					ProcessSpawnShoeGRP();
					break;
				case 3:
					//CornerBall
					kickForce = 1100;
					kickDirection = GetCornerBallDirection();
					Display.ShowCornerball(-320);
					style = BallStyle.CornerBall;
					CancelInvoke();
					Invoke("ProcessSpawnSoccer", ACTIVE_SPECIAL_BALL_TIME);
					Invoke("ProcessSpawnPlayer", ACTIVE_SPECIAL_BALL_TIME);
					break;
				case 4:
					// Three balls come at 1.5, 2.5 and 3.5 s, each with a player, and the whistle
					// plays once here because SpawnSoccerWithEffect skips it for ThreeBall.
					style = BallStyle.ThreeBall;
					Display.Show3Ball(-320);
					SoundManager.PlayWhitsleSound();
					CancelInvoke();
					//3 Ball
					Invoke("ProcessSpawn3Soccers", ACTIVE_SPECIAL_BALL_TIME);
					Invoke("ProcessSpawnPlayer", ACTIVE_SPECIAL_BALL_TIME);

					Invoke("ProcessSpawn3Soccers", ACTIVE_SPECIAL_BALL_TIME + SPAW_INTERVAL);
					Invoke("ProcessSpawnPlayer", ACTIVE_SPECIAL_BALL_TIME + SPAW_INTERVAL);

					Invoke("ProcessSpawn3Soccers", ACTIVE_SPECIAL_BALL_TIME + 2*SPAW_INTERVAL);
					Invoke("ProcessSpawnPlayer", ACTIVE_SPECIAL_BALL_TIME + 2*SPAW_INTERVAL);
					break;
				case 5: 
					//RealFake
					style = BallStyle.RealFake;
					Display.ShowRealFake(-320);
					CancelInvoke();
					// The fake ball gets its own random force and direction, while the real ball
					// uses the wave's values.
					Invoke("ProcessSpawnFakeSoccer", ACTIVE_SPECIAL_BALL_TIME);
					Invoke("ProcessSpawnSoccer", ACTIVE_SPECIAL_BALL_TIME);
					Invoke("ProcessSpawnPlayer", ACTIVE_SPECIAL_BALL_TIME);
					break;
				default:
					style = BallStyle.Normal;
					ProcessSpawnSoccer();
					ProcessSpawnPlayer();
					break;
			}
		} else {
			style = BallStyle.Normal;
			ProcessSpawnSoccer();
			ProcessSpawnPlayer();
		}
		// Cleared even for delayed waves, so Update starts no new wave while scheduled spawns are
		// pending.
		canSpawn = false;
	}

	private void ProcessSpawnSoccer() {
		// DataManager.model, effect and player index into the prefab arrays, so each array must
		// cover every value they can take.
		GameObject soccer = soccers[(int) DataManager.model];
		GameObject effect = effects[(int) DataManager.effect];
		// Below 3 lives, Random.Range(1, 100) gives 1 to 99, so 39 of 99 rolls spawn the
		// extra-life ball instead.
		if (DataManager.lives < 3 ) {
			if (Random.Range(1, 100) > 60) {
				SpawnSoccerWithEffect(soccerLife, effect);
			} else {
				SpawnSoccerWithEffect(soccer, effect);
			}
		} else {
			SpawnSoccerWithEffect(soccer, effect);
		}
	}
	
	private void ProcessSpawnFakeSoccer() {
		GameObject soccer = soccers[(int) DataManager.model];
		GameObject effect = effects[(int) DataManager.effect];
		SpawnFakeSoccerWithEffect(soccer, effect);
	}

	private void ProcessSpawn3Soccers() {
		// Each of the three balls rerolls force and direction, overwriting the shared fields
		// before spawning.
		kickForce = GetKickForce();
		kickDirection = GetKickDirection();
		GameObject soccer = soccers[(int) DataManager.model];
		GameObject effect = effects[(int) DataManager.effect];
		SpawnSoccerWithEffect(soccer, effect);
	}

	private void SpawnSoccerWithEffect(GameObject soccerModel, GameObject soccerEffect) {
		GameObject soccerObj = Instantiate(soccerModel, spawnPoint.position, Quaternion.identity);
		Soccer s = soccerObj.GetComponentInChildren<Soccer>();
		// The root instance is tracked, so ReduceLiveSoccer must be given that same object for the
		// count to reach zero.
		liveSoccers.Add(soccerObj);
		s.BananaForce = bananaForce;
		s.KickForce = kickForce;
		s.KickDirection = kickDirection;
		s.Style = style;
		// The effect is optional; when one is given, ConstrainSimple's target is set to the ball
		// so the effect follows it.
		if (soccerEffect) {
			GameObject e = Instantiate(soccerEffect, s.transform.position, Quaternion.identity);
			e.GetComponent<ConstrainSimple>().target = s.transform;
		}

		if (style != BallStyle.ThreeBall) {
			SoundManager.PlayWhitsleSound();
		}
	}

	private void SpawnFakeSoccerWithEffect(GameObject soccerModel, GameObject soccerEffect)
	{
		GameObject soccerObj = Instantiate(soccerModel, spawnPoint.position, Quaternion.identity);
		soccerObj.GetComponentInChildren<Collider>().gameObject.layer = 12;
		// The fake ball's collider object is moved to layer 12 and its renderer is tinted a
		// translucent grey.
		soccerObj.GetComponentInChildren<Collider>().GetComponentInChildren<Renderer>().material.SetColor("_Color", new Vector4(0.79f, 0.79f, 0.79f, 0.6f));
		Soccer s = soccerObj.GetComponentInChildren<Soccer>();
		liveSoccers.Add(soccerObj);
		s.BananaForce = bananaForce;
		// Rolled here instead of read from the shared fields, so the fake ball takes a different
		// path from the real one.
		s.KickForce = GetKickForce();
		s.KickDirection = GetKickDirection();
		s.Style = style;
		if (soccerEffect)
		{
			GameObject e = Instantiate(soccerEffect, s.transform.position, Quaternion.identity);
			e.GetComponent<ConstrainSimple>().target = s.transform;
		}

		if (style != BallStyle.ThreeBall)
		{
			SoundManager.PlayWhitsleSound();
		}
	}
	
	private void ProcessSpawnPlayer() {
		// Only the latest player is kept here, and Reset destroys only that instance.
		livePlayer = Instantiate(players[(int) DataManager.player], spawnPoint.position, Quaternion.identity);
	}

	private void ProcessSpawnShoeGRP() {
		GameObject effect = effects[(int) DataManager.effect];
		ProcessSpawnPlayer();
		SpawnSoccerWithEffect(soccerStatic, effect);
		SpawnSoccerWithEffect(soccerShoe, effect);
	}

	public static void ReduceLiveSoccer(GameObject s) {
		liveSoccers.Remove(s);
		if (liveSoccers.Count == 0) {
			canSpawn = true;
		}
	}

	public static void Reset() {
		liveSoccers.Clear();
		// A static method has no instance, so it finds the scene's manager to cancel its scheduled
		// spawns.
		FindObjectOfType<SoccerManagerArcade>().CancelInvoke();
		canSpawn = true;
		Destroy(livePlayer);
		DestroyAllSoccerAndEffects();
	}

	private static void DestroyAllSoccerAndEffects() {
		GameObject[] soccerList = GameObject.FindGameObjectsWithTag("Soccer");
		foreach (GameObject soccer in soccerList) {
			Destroy(soccer);
		}
		GameObject[] effectList = GameObject.FindGameObjectsWithTag("Effect");
		foreach (GameObject effect in effectList) {
			Destroy(effect);
		}
	}

	private float CaculateBananaForce() {
		// The factor is (time - 120) / 600, so up to 120 s the force is 2 and from 720 s it can
		// reach 4; at 420 s the cap is 3.
		float maxBananaForce = Mathf.Lerp(2, 4, (GameManager.playingTime - 120) / (12 * 50));
		float force = Random.Range(2, maxBananaForce);
		// 49 of the 99 possible rolls are above 50, giving +1; the rest curve the other way.
		int direction = Random.Range(1, 100) > 50 ? 1 : -1;
		print("Banana Force = " + force * direction);
		return force * direction;
	}

	private float GetKickForce() {
		// Rises from 700 at the start to 1000 at 720 s; at 360 s the cap is 850 and the force
		// falls within 50 below it.
		float maxForce = Mathf.Lerp(700, 1000, GameManager.playingTime/ 720);
		return Random.Range(maxForce - 50, maxForce);
	}

	private float GetThunderKickForce() {
		// Stays at 1000 up to 300 s and reaches 1200 at 720 s, and the result falls within 20
		// below the cap.
		float maxForce = Mathf.Lerp(1000, 1200, (GameManager.playingTime- 300)/ 420	);
		float force = Random.Range(maxForce - 20, maxForce);
		print("Thunder Force = " + force);
		return force;
	}

	private Vector3 GetKickDirection() {
		float maxXDirection = Mathf.Lerp(AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime/ 60);
		// The factor is time / 900, so the highest aim point drops from 5 to 2.6 over 15 minutes;
		// at 450 s it is 3.8.
		float maxYDirection = Mathf.Lerp(5, 2.6f, GameManager.playingTime / 15/60);

		Vector3 position = new Vector3(
			Random.Range(-maxXDirection, maxXDirection),
			Random.Range(0, maxYDirection),
			0
		);
		// The aim point lies on the z = 0 plane, and the unit vector from the spawn point toward
		// it becomes the kick direction.
		return Vector3.Normalize(position - spawnPoint.position);
	}

	private Vector3 GetCornerBallDirection() {
         Vector3 position;
        // The integer range gives 0 to 3, so the ball aims 0.3 inside either side at height 0 or
        // 3.1 and the default branch is never reached.
        switch (Random.Range(0,4)) {
            case 0:
                position = new Vector3(-AutoAdjust.Xmax + 0.3f, 0, 0);
                break;
            case 1:
                position = new Vector3(-AutoAdjust.Xmax + 0.3f, 3.1f, 0);
                break;
            case 2:
                position = new Vector3(AutoAdjust.Xmax - 0.3f, 0, 0);
                break;
            case 3:
                position = new Vector3(AutoAdjust.Xmax - 0.3f, 3.1f, 0);
                break;
            default:
                position = new Vector3(-AutoAdjust.Xmax + 0.3f, 0, 0);
                break;
        }

		return Vector3.Normalize(position - spawnPoint.position);
	}

	private Vector3 GetThunderKickDirection() {
		float maxXDirection = Mathf.Lerp(AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime/ 60);
		// Thunder shots aim no higher than 2.6 at any playing time.
		float maxYDirection = Mathf.Lerp(2.6f, 2.6f, GameManager.playingTime / 15/60);

		Vector3 position = new Vector3(
			Random.Range(-maxXDirection, maxXDirection),
			Random.Range(0, maxYDirection),
			0
		);
		return Vector3.Normalize(position - spawnPoint.position);
	}

	private void ShowTarget(Vector3 position) {
		Instantiate(target, position, Quaternion.identity);
	}
}
