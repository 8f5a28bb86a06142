/*
 * Spawns one round of balls at a time during play and holds back the next round until every ball
 * of the current one has been reported gone. Update calls ProcessSpawn only while the static
 * canSpawn is true and the game state is Playing. ProcessSpawn rolls the kick and a ball style,
 * spawns ball and kicker either at once or after a 1.5 second banner, then clears canSpawn.
 * ReduceLiveSoccer opens the gate again once the static liveSoccers list is empty, and Reset
 * clears everything.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoccerManagerArcade_Old : MonoBehaviour {

    public Transform spawnPoint;
    public GameObject[] soccers;
    public GameObject[] effects;
    public GameObject soccerLife;
    public GameObject soccerShoe;
    public GameObject soccerStatic;
    public GameObject player;
    public GameObject target;

    /// <summary>
    /// Static, so every instance shares one set of in-play balls; it holds the instantiated root
    /// objects, not the children that carry Soccer.
    /// </summary>
    private static List<GameObject> liveSoccers = new List<GameObject>();
    public static int LiveCount { get { return liveSoccers.Count; } }

    private static bool canSpawn = true;
    private static GameObject livePlayer;

    private float bananaForce;

    // Update is called once per frame
    void Update () {
        if (canSpawn && GameManager.currentState == GameState.Playing)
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
        // Lerp clamps its third argument to 0..1, so the ceiling is 50 up to 120 seconds and 60
        // from 240 seconds on; with the 40 threshold below, a trick ball wins 10/50 = 20% of these
        // rolls early and 20/60, about 33%, late.
        float randomRatio = Mathf.Lerp(50, 60, (GameManager.playingTime - 120) / 120); // ty le xuat hien 1 qua bong trick (banana, thunder, glove)

        kickForce = GetKickForce();
        kickDirection = GetKickDirection();
        bananaForce = 0;
        // Integer Range excludes its upper bound, so this draws 1 to 99 and only 91 to 99 pick the
        // shoe group; the trick roll below runs only when this one fails.
        if (Random.Range(1, 100) > 90 && GameManager.playingTime > 20) // ty le xuat hien 1 "trick"
        {
            style = BallStyle.Normal;
            ProcessSpawnShoeGRP();
        }
        else if(Random.Range(0, randomRatio) > 40 && GameManager.playingTime > 10) // spawn trick ball
        {
            if (Random.Range(1, 100) > 50)
            {
                bananaForce = CaculateBananaForce();
                Display.ShowBanana(-320);
                style = BallStyle.Banana;
                // CancelInvoke drops any spawn still pending on this component; the delayed calls
                // then read kickForce, kickDirection, bananaForce and style, which stay as set
                // here because canSpawn is already false.
                CancelInvoke();
                Invoke("ProcessSpawnSoccer", 1.5f);
                Invoke("ProcessSpawnPlayer", 1.5f);
            }
            else
            {
                kickForce = GetThunderKickForce();
                kickDirection = GetThunderKickDirection();
                
                Display.ShowThunder(-320);
                style = BallStyle.Thunder;
                CancelInvoke();
                Invoke("ProcessSpawnSoccer", 1.5f);
                Invoke("ProcessSpawnPlayer", 1.5f);
            }
        }
        else //spawn Normal ball
        {
            style = BallStyle.Normal;
            ProcessSpawnSoccer();
            ProcessSpawnPlayer();
        }
        // Cleared even when the spawns are only scheduled, so Update does not roll again during
        // the banner wait while liveSoccers is still empty.
        canSpawn = false;
    }

    private void ProcessSpawnSoccer()
    {
        GameObject ball = soccers[(int)DataManager.model];
        GameObject effect = effects[(int)DataManager.effect];

        // With fewer than 3 lives, a roll of 61 to 99 replaces the chosen model with the
        // extra-life ball, which still gets the selected trail.
        if (DataManager.lives < 3)
        {
            if (Random.Range(1, 100) > 60) // 40% spawn life
            {
                
                SpawnSoccerWithEffect(soccerLife, effect);
            }
            else // 60% spawn normal
            {
                SpawnSoccerWithEffect(ball, effect);
            }
        }
        else
        {
            SpawnSoccerWithEffect(ball, effect);
        }

        
    }

    private void SpawnSoccerWithEffect(GameObject soccerModel, GameObject soccerEffect)
    {
        GameObject newSoccer = Instantiate(soccerModel, spawnPoint.position, Quaternion.identity);

        Soccer script = newSoccer.GetComponentInChildren<Soccer>();
        // The root is what enters the list, so ReduceLiveSoccer must receive this same object for
        // the count to fall.
        liveSoccers.Add(newSoccer);

        script.BananaForce = bananaForce;

        script.KickForce = kickForce;
        script.KickDirection = kickDirection;

        script.Style = style;

        if (soccerEffect) // if ball have trail flare effect
        {
            // The trail is a separate object that follows the ball through ConstrainSimple rather
            // than being its child.
            GameObject effect = Instantiate(soccerEffect, script.transform.position, Quaternion.identity);
            effect.GetComponent<ConstrainSimple>().target = script.transform;
        }

        SoundManager.PlayWhitsleSound();
    }

    private void ProcessSpawnPlayer()
    {
        //spawn player, ...
        livePlayer = Instantiate(player, spawnPoint.position, Quaternion.identity);
    }

    /// <summary>
    /// Puts two balls in liveSoccers, both using the kick rolled in ProcessSpawn, so spawning
    /// resumes only after both are reported.
    /// </summary>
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
        if (liveSoccers.Count == 0)
        {
            canSpawn = true;
        }
    }
    public static void Reset()
    {
        liveSoccers.Clear();
        canSpawn = true;
        Destroy(livePlayer);
        DestroyAllSoccer();
    }

    private static void DestroyAllSoccer()
    {
        GameObject[] allSoccer = GameObject.FindGameObjectsWithTag("Soccer");   //Find all object with tag : Soccer, included Trick

        foreach (GameObject soccer in allSoccer)
        {
            Destroy(soccer);
        }
    }
    //end static methodss

    private float CaculateBananaForce()
    {
        // The ceiling stays 2 up to 90 seconds, which makes the force exactly 2, and rises to 4 at
        // 210 seconds; at 150 seconds it is 3, giving 2..3 before the random sign.
        float randomRatio = Mathf.Lerp(2, 4, (GameManager.playingTime-90) / 120);
        float force = Random.Range(2, randomRatio);
        int direction = Random.Range(1, 100) > 50 ? 1 : -1;
        print("Banana Force = " + force*direction);
        return force*direction; // random sign + or -    
    }

    private float GetKickForce()
    {
        // The ceiling climbs from 700 at 0 seconds to 1000 at 300; at 150 seconds it is 850 and
        // the kick falls in 800..850.
        float maxforce = Mathf.Lerp(700, 1000, GameManager.playingTime / 300);
        float result = Random.Range(maxforce - 50, maxforce);
        

        print(result);
        return result;
    }

    private float GetThunderKickForce()
    {
        float maxforce = Mathf.Lerp(1000, 1200, (GameManager.playingTime - 240) / 150);
        float result = Random.Range(maxforce - 20, maxforce);

        print("Thunder Force = "+ result);
        return result;
    }

    private Vector3 GetKickDirection()
    {
        // Both Lerp ends are equal, so xmax is always AutoAdjust.Xmax; the target is a random
        // point across the goal width whose height ceiling drops from 5 to 2.6 over 900 seconds
        // (3.8 at 450), turned into a unit vector from the spawn point.
        float xmax = Mathf.Lerp(AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime / 60);    // Rong hanh lang goal
        float ymax = Mathf.Lerp(5, 2.6f, GameManager.playingTime / 900);

        Vector3 point = new Vector3(Random.Range(-xmax, xmax), Random.Range(0, ymax), 0);

        return Vector3.Normalize(point - spawnPoint.position);
    }

    private Vector3 GetThunderKickDirection()
    {
        float xmax = Mathf.Lerp(AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime / 60);    // Rong hanh lang goal
        float ymax = Mathf.Lerp(2.6f, 2.6f, GameManager.playingTime / 900);

        Vector3 point = new Vector3(Random.Range(-xmax, xmax), Random.Range(0, ymax), 0);

        return Vector3.Normalize(point - spawnPoint.position);

    }

    private void ShowTarget(Vector3 position)
    {
        Instantiate(target, position, Quaternion.identity);
    }
}
