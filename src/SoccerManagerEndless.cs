/*
 * Spawns ball rounds for the level-based mode, behind the same gate as the arcade spawner: Update
 * calls ProcessSpawn while the static canSpawn is true and play is running, and ReduceLiveSoccer
 * reopens it once the static liveSoccers list empties. ProcessSpawn first rolls whether a trick
 * appears, with odds rising with LevelManager.CurrentLevel, then which trick, the choice widening
 * every two levels. Kick force, height and banana curve scale with the level's share of
 * LevelManager.TotalLevel. Reset cancels pending spawns and removes the kicker, balls and effects.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoccerManagerEndless : MonoBehaviour {

    public Transform spawnPoint;
    public GameObject[] soccers;
    public GameObject[] effects;
    public GameObject soccerShoe;
    public GameObject soccerStatic;
    public GameObject[] players;
    public GameObject target;

    private static List<GameObject> liveSoccers = new List<GameObject>();
    public static int LiveCount { get { return liveSoccers.Count; } }

    private static bool canSpawn = true;
    private static GameObject livePlayer;

    private float bananaForce;

	// Update is called once per frame
	void Update () {
        if (canSpawn&& GameManager.currentState == GameState.Playing)
        {
            // Spawn new soccer
            ProcessSpawn();
        }
    }

    private float kickForce;
    private Vector3 kickDirection;
    private BallStyle style;

    private void ProcessSpawn()
    {
        kickForce = GetKickForce();
        kickDirection = GetKickDirection();
        bananaForce = 0;
        // Integer Range gives 0 to level*10+59, and only values above 60 pick a trick: level 1
        // gets 9 of 70 draws, level 5 gets 49 of 110, and level 0 can draw at most 59.
        int r = Random.Range(0, (LevelManager.CurrentLevel * 10) + 60); // ty le xuat hien cac trick ball theo Level. Level cang cao, ty le cang cao
        if(r > 60 && LevelManager.CurrentLevel > 0) // spawn trick ball
        {
            
            // Integer division caps the choice: levels 1-2 allow only case 0, 3-4 add case 1, 5-6
            // case 2, 7-8 case 3, 9-10 case 4, 11-12 case 5, and from 13 on a 6 can fall through
            // to the normal-ball default.
            int trickBall = Random.Range(0, (LevelManager.CurrentLevel + 1) / 2);
            switch (trickBall)
            {
                case 0:
                    {
                        bananaForce = CaculateBananaForce();
                        Display.ShowBanana(-320);
                        style = BallStyle.Banana;
                        // CancelInvoke drops spawns still pending from an earlier round; the
                        // delayed calls then read kickForce, kickDirection, bananaForce and style,
                        // unchanged meanwhile because canSpawn is already false.
                        CancelInvoke();
                        Invoke("ProcessSpawnSoccer", 1.5f);
                        Invoke("ProcessSpawnPlayer", 1.5f);
                        break;
                    }
                case 1:
                    {
                        kickForce = GetThunderKickForce();
                        kickDirection = GetThunderKickDirection();

                        Display.ShowThunder(-320);
                        style = BallStyle.Thunder;
                        CancelInvoke();
                        Invoke("ProcessSpawnSoccer", 1.5f);
                        Invoke("ProcessSpawnPlayer", 1.5f);
                        break;
                    }
                case 2:
                    {
                        style = BallStyle.Normal;
                        ProcessSpawnShoeGRP();
                        break;
                    }
                case 3:
                    {
                        // Fixed force, aimed at one of four spots just inside the posts.
                        kickForce = 1100f;
                        kickDirection = GetCornerBallDirection();
                        Display.ShowCornerball(-320);
                        style = BallStyle.CornerBall;
                        CancelInvoke();
                        Invoke("ProcessSpawnSoccer", 1.5f);
                        Invoke("ProcessSpawnPlayer", 1.5f);
                        break;
                    }
                case 4:
                    {
                        style = BallStyle.ThreeBall;
                        Display.Show3Ball(-320);

                        // The whistle sounds once here; SpawnSoccerWithEffect skips it while style
                        // is ThreeBall.
                        SoundManager.PlayWhitsleSound();
                        CancelInvoke();
                        // Three balls one second apart, each with its own kicker;
                        // ProcessSpawn3Soccers rolls a fresh force and direction every time
                        // instead of reusing the values from ProcessSpawn.
                        Invoke("ProcessSpawn3Soccers", 1.5f);
                        Invoke("ProcessSpawnPlayer", 1.5f);
                        Invoke("ProcessSpawn3Soccers", 2.5f);
                        Invoke("ProcessSpawnPlayer", 2.5f);
                        Invoke("ProcessSpawn3Soccers", 3.5f);
                        Invoke("ProcessSpawnPlayer", 3.5f);
                        break;
                    }
                case 5:
                    {
                        style = BallStyle.RealFake;
                        Display.ShowRealFake(-320);
                        
                        CancelInvoke();
                        // Both balls share the 1.5 second delay and both join liveSoccers; the
                        // decoy rolls its own force and direction while the real ball uses the
                        // shared fields.
                        Invoke("ProcessSpawnFakeSoccer", 1.5f);
                        Invoke("ProcessSpawnSoccer", 1.5f);
                        Invoke("ProcessSpawnPlayer", 1.5f);
                        break;
                    }
                default:
                    {
                        style = BallStyle.Normal;
                        ProcessSpawnSoccer();
                        ProcessSpawnPlayer();
                        break;
                    }
            }
        }
        else //spawn Normal ball
        {
            style = BallStyle.Normal;
            ProcessSpawnSoccer();
            ProcessSpawnPlayer();
        }
        canSpawn = false;
    }

    private void ProcessSpawnSoccer()
    {
        GameObject ball = soccers[(int)DataManager.model];
        GameObject effect = effects[(int)DataManager.effect];

        SpawnSoccerWithEffect(ball, effect);
    }

    private void ProcessSpawnFakeSoccer()
    {
        GameObject ball = soccers[(int)DataManager.model];
        GameObject effect = effects[(int)DataManager.effect];

        SpawnFakeSoccerWithEffect(ball, effect);
    }

    private void ProcessSpawn3Soccers()
    {
        kickForce = GetKickForce();
        kickDirection = GetKickDirection();

        GameObject ball = soccers[(int)DataManager.model];
        GameObject effect = effects[(int)DataManager.effect];

        SpawnSoccerWithEffect(ball, effect);
    }

    private void SpawnSoccerWithEffect(GameObject soccerModel, GameObject soccerEffect)
    {
        GameObject newSoccer = Instantiate(soccerModel, spawnPoint.position, Quaternion.identity);

        Soccer script = newSoccer.GetComponentInChildren<Soccer>();
        liveSoccers.Add(newSoccer);

        script.BananaForce = bananaForce;
        
        script.KickForce = kickForce;
        script.KickDirection = kickDirection;

        script.Style = style;

        if (soccerEffect) // if ball have trail flare effect
        {
            GameObject effect = Instantiate(soccerEffect, script.transform.position, Quaternion.identity);
            effect.GetComponent<ConstrainSimple>().target = script.transform;
        }

        if(this.style != BallStyle.ThreeBall)
        {
            SoundManager.PlayWhitsleSound();
        }
    }

    private void SpawnFakeSoccerWithEffect(GameObject soccerModel, GameObject soccerEffect)
    {

        GameObject newSoccer = Instantiate(soccerModel, spawnPoint.position, Quaternion.identity);
        // Moves the object of the first child collider to layer 12 and tints its renderer a
        // translucent grey with alpha 0.6; Renderer.material gives this ball its own material
        // copy, so other balls keep their colour.
        newSoccer.GetComponentInChildren<Collider>().gameObject.layer = 12;
        newSoccer.GetComponentInChildren<Collider>().GetComponentInChildren<Renderer>().
            material.SetColor("_Color", new Vector4(0.79f, 0.79f, 0.79f, 0.6f));

        Soccer script = newSoccer.GetComponentInChildren<Soccer>();
        liveSoccers.Add(newSoccer);
        script.BananaForce = bananaForce;

        script.KickForce = GetKickForce();
        script.KickDirection = GetKickDirection();


        script.Style = style;

        if (soccerEffect) // if ball have trail flare effect
        {
            GameObject effect = Instantiate(soccerEffect, script.transform.position, Quaternion.identity);
            effect.GetComponent<ConstrainSimple>().target = script.transform;
        }

        if (this.style != BallStyle.ThreeBall)
        {
            SoundManager.PlayWhitsleSound();
        }
    }

    private void ProcessSpawnPlayer()
    {
        //spawn player, ...
        livePlayer = Instantiate(players[(int) DataManager.player], spawnPoint.position, Quaternion.identity);
    }

    private void ProcessSpawnShoeGRP()
    {
        GameObject effect = effects[(int)DataManager.effect];
        ProcessSpawnPlayer();
        SpawnSoccerWithEffect(soccerStatic, effect);
        SpawnSoccerWithEffect(soccerShoe, effect);
    }

    // static methods
    public static void ReduceLiveSoccer(GameObject s)
    {
        liveSoccers.Remove(s);
        if(liveSoccers.Count == 0)
        {
            canSpawn = true;
        }
    }
    /// <summary>
    /// Needs an active SoccerManagerEndless in the scene, because the object from FindObjectOfType
    /// is used without a null test; afterwards the next Update in Playing starts a new round.
    /// </summary>
    public static void Reset()
    {
        liveSoccers.Clear();
        // Pending delayed spawns of a trick would otherwise join the cleared list.
        FindObjectOfType<SoccerManagerEndless>().CancelInvoke();
        canSpawn = true;
        Destroy(livePlayer);
        DestroyAllSoccerAndEffects();
    }

    private static void DestroyAllSoccerAndEffects()
    {
        GameObject[] allSoccer = GameObject.FindGameObjectsWithTag("Soccer");   //Find all object with tag : Soccer, included Trick

        foreach (GameObject soccer in allSoccer)
        {
            Destroy(soccer);
        }

        // Trails are separate objects rather than ball children, so they are found and destroyed
        // through their own tag.
        GameObject[] allEffects = GameObject.FindGameObjectsWithTag("Effect");   //Find all object with tag : Effect

        foreach (GameObject effect in allEffects)
        {
            Destroy(effect);
        }
    }
    //end static methodss

    private float CaculateBananaForce()
    {
        // With TotalLevel 10, level 4 gives 2 + 0.5*7 = 5.5, so the curve falls in 2..5.5 before
        // the random sign; the last level reaches 9.
        float randomRatio = 2 + ((LevelManager.CurrentLevel + 1) / (float)LevelManager.TotalLevel) * 7;
        float force = Random.Range(2, randomRatio);
        int direction = Random.Range(1, 100) > 50 ? 1 : -1;
        print("Banana Force = " + force * direction);
        return force * direction; // random sign + or -    
    }

    private float GetKickForce()
    {
        // With TotalLevel 10, level 4 gives 600 + 0.5*400 = 800 and a kick of 750..800; the last
        // level reaches 1000.
        float maxforce = 600 + ((LevelManager.CurrentLevel + 1) / (float)LevelManager.TotalLevel) * (1000-600);
        // Reseeds UnityEngine.Random's shared state from real time in milliseconds, so later
        // draws, including the trick rolls in ProcessSpawn, follow from this seed until the next
        // reseed, and two calls in the same millisecond repeat the same values.
        Random.seed = (int)(Time.realtimeSinceStartup * 1000);
        float result = Random.Range(maxforce-50, maxforce);

        print(result);
        return result;
    }

    private float GetThunderKickForce()
    {
        // Driven by play time, not level: 1000 until 240 seconds and 1200 from 390, with the kick
        // up to 20 below that.
        float maxforce = Mathf.Lerp(1000, 1200, (GameManager.playingTime-240)/150);
        float result = Random.Range(maxforce - 20, maxforce);

        print("Thunder Force = " + result);
        return result;
    }

    private Vector3 GetKickDirection()
    {
        // Equal Lerp ends make xmax always AutoAdjust.Xmax; the height ceiling falls from near 7
        // to 3.8 on the last level, and is 5.4 at level 4 of 10.
        float xmax = Mathf.Lerp(AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime / 120); // Rong hanh lang goal
        float ymax = 7 - ((LevelManager.CurrentLevel + 1) / (float)LevelManager.TotalLevel) * (7-3.8f);
        Random.seed = (int)(Time.realtimeSinceStartup * 1000);
        Vector3 point = new Vector3(Random.Range(-xmax, xmax), Random.Range(0, ymax), 0);
       
        return  Vector3.Normalize(point - spawnPoint.position);
    }

    private Vector3 GetCornerBallDirection()
    {
        Vector3 point;

        // Integer Range yields 0..3, one per case: low or at height 3.1 on either side, 0.3 inside
        // ±Xmax.
        switch (Random.Range(0, 4))
        {
            case 0:
                {
                    point = new Vector3(-AutoAdjust.Xmax + 0.3f, 0, 0);
                    break;
                }
            case 1:
                {
                    point = new Vector3(-AutoAdjust.Xmax + 0.3f, 3.1f, 0);
                    break;
                }
            case 2:
                {
                    point = new Vector3(AutoAdjust.Xmax - 0.3f, 0, 0);
                    break;
                }
            case 3:
                {
                    point = new Vector3(AutoAdjust.Xmax - 0.3f, 3.1f, 0);
                    break;
                }
            default:
                {
                    point = new Vector3(-AutoAdjust.Xmax + 0.3f, 0, 0);
                    break;
                }
        }

        return Vector3.Normalize(point - spawnPoint.position);
    }

    private Vector3 GetThunderKickDirection()
    {
        float xmax = Mathf.Lerp(AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime / 60); // Rong hanh lang goal
        float ymax = Mathf.Lerp(4, 4, GameManager.playingTime / 900);
        Vector3 point = new Vector3(Random.Range(-xmax, xmax), Random.Range(0, ymax), 0);
        print(point);
        return Vector3.Normalize(point - spawnPoint.position);

    }

    private void ShowTarget(Vector3 position)
    {
        Instantiate(target, position, Quaternion.identity);
    }
}
