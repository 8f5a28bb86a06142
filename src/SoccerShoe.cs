/*
 * A shoe variant of the ball. It stays hidden until the kick, and it pays flat combo-based rewards
 * with bigger multipliers: 10 on a catch and 5 on a block. A goal by the shoe costs no life, keeps
 * the combo and does not shake the camera.
 */
using UnityEngine;

public class SoccerShoe : Soccer
{
    private Renderer myRenderer;
    /// <summary>
    /// base.Start runs first; it finds the gloves and schedules the kick and the removal.
    /// </summary>
    public new void Start()
    {
        base.Start();
        myRenderer = GetComponentInChildren<Renderer>();
        myRenderer.enabled = false;
        // Matches the 0.75 s kick delay, so the shoe becomes visible as it is kicked.
        Invoke("Show", 0.75f);
    }

    private void Show()
    {
        myRenderer.enabled = true;
        SoundManager.PlayKickShoeSound();
    }

    public override void ProcessHoldBall(Collider other)
    {
        if (other.CompareTag("GoalHolder") && CurrentState == BallState.Moving)
        {
            OnEnterState(BallState.Hold);
            SetRigidbodyNotWork();
            float multiTimes = 10f;
            AddCombo();
            AddScore(50, multiTimes);
            AddCoin(multiTimes);

            AttachToGloves();
            //Set rigidbody work again after 1 second
            Invoke("SetRigidbodyWork", 1f);
            Invoke("DetachFromGloves", 1f);
            print("Catch a Shoe");
            Display.ShowSlogan(slogan[Random.Range(0, 3)], -240f);
            SoundManager.PlaySloganHoldSound();
            ProcessAfterKick();
            SoundManager.PlayHoldSound();
            SoundManager.PlayCheerSound();
        }
    }

    /// <summary>
    /// Like a ball block, this does not raise the combo; coins come 0.2 s later through AddCoin5,
    /// which pays nothing if the shoe has reached the goal by then.
    /// </summary>
    public override void ProcessBlockBall(Collider other)
    {
        if (other.CompareTag("Gloves") && CurrentState == BallState.Moving)
        {
            AddScore(10, 5f);

            ProcessAfterKick();

            OnEnterState(BallState.Out);

            Invoke("AddCoin5", 0.2f);
        }
    }
    /// <summary>
    /// Unlike Soccer, this takes no life and does not reset the combo.
    /// </summary>
    public override void ProcessKickIn(Collider other)
    {
        if (other.CompareTag("Goal"))
        {
            OnEnterState(BallState.Goal);

            Instantiate(hintPoint, myTrans.position, Quaternion.identity);

            ProcessAfterKick();

            SoundManager.PlayBooSound();
        }
    }

    public void AddCoin5()
    {
        if (CurrentState != BallState.Goal)
        {
            AddCoin(5f);
            SoundManager.PlayCheerSound();
        }
    }

    /// <summary>
    /// Ignores style. A combo of 0 pays multiTimes; otherwise it pays combo * multiTimes. Example:
    /// a catch that raises the combo to 3 pays 3 * 10 = 30, and a block at combo 0 pays 5.
    /// </summary>
    public override void AddCoin(float multiTimes)
    {
        if (CurrentState != BallState.Goal)
        {
            int prizeCoin = (int)(Combo.count == 0 ? multiTimes : (Combo.count * multiTimes));
            if (DataManager.mode == GameMode.Endless)
            {
                DataManager.AddCoinAndEXP(prizeCoin);
            }
            if (DataManager.mode == GameMode.Arcade)
            {
                DataManager.AddCoin(prizeCoin);
            }
            GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "coin", prizeCoin, "GamePlay", "CatchShoeBall");

            Display.ShowAddCoins("+" + prizeCoin,-150f);
        }
    }

    /// <summary>
    /// Uses one formula for every style. Example: a catch at combo 3 scores 50 * 10 * 3 = 1500.
    /// </summary>
    public override void AddScore(int baseScore, float multiTimes)
    {
        DataManager.AddScore((int)(baseScore * multiTimes * (Combo.count == 0 ? 1 : Combo.count)));
    }

}
