/*
 * Drives one kicked ball from spawn to removal. Start holds the ball Static, Invoke kicks it at
 * 0.75 s with force, spin and a sideways banana force, and removes it at 4 s. Trigger and
 * collision callbacks then decide the outcome: a catch in the GoalHolder, a glove block, a goal or
 * an out. Each outcome moves the BallState and awards score, coins and combo through the shared
 * DataManager, Combo, Display and SoundManager. Subclasses override the catch, block, goal and
 * reward steps.
 */
using UnityEngine;

// Static first: SoccerStatic never leaves it.
public enum BallState {Static, Moving, Hold, Goal, Out};
/// <summary>
/// AddScore and AddCoin pay in three tiers: Normal; Banana and Thunder; CornerBall, ThreeBall and
/// RealFake, which get double the middle tier.
/// </summary>
public enum BallStyle {Normal, Banana, Thunder, CornerBall, ThreeBall, RealFake};

public class Soccer : MonoBehaviour
{

    public GameObject hintPoint;

    /// <summary>
    /// Changed only through OnEnterState; subclasses read it through CurrentState.
    /// </summary>
    private BallState currentState;
    public BallState CurrentState
    {
        get { return currentState; }
    }

    /// <summary>
    /// Captured in Start and restored by Reset.
    /// </summary>
    public Vector3 originPos;
    public Vector3 targetPos;

    public Transform myTrans;
    public Transform glovesTrans;

    /// <summary>
    /// Sideways x force applied through ConstantForce at the kick; ProcessAfterKick sets it back to
    /// zero.
    /// </summary>
    public float bananaForce = 0;
    public float BananaForce
    {
        get { return bananaForce; }
        set { bananaForce = value; }
    }

    /// <summary>
    /// Scales both the kick force and the spin torque in Kicked.
    /// </summary>
    public float kickForce = 0;

    public Vector3 kickDirection;

    public BallStyle style;
    public BallStyle Style
    {
        get { return style; }
        set { style = value; }
    }

    public float KickForce
    {
        get { return kickForce; }
        set { kickForce = value; }
    }

    public Vector3 KickDirection
    {
        get { return kickDirection; }
        set { kickDirection = value; }
    }

    /// <summary>
    /// Indices 0–2 are shown on a catch and 3–6 on a block. Awake reassigns the array, so values
    /// edited in the Inspector are replaced.
    /// </summary>
    [Header("Slogan")]
    public string[] slogan = new string[] { "Great Save", "Super Save", "Clean Catching", "Awesome", "Good", "Well Done", "Not Bad" }; 

    [HideInInspector]
    public GlovesMove myGlovesMove;

    /// <summary>
    /// Stores the state and sets whether the gloves block: Static and Moving keep the glove
    /// collider solid, and every other state turns it into a trigger. The gloves are shared, so the
    /// latest state change of any live ball decides.
    /// </summary>
    public void OnEnterState(BallState state)
    {
        currentState = state;
        switch (state)
        {
            case BallState.Static:
            case BallState.Moving:
                myGlovesMove.CanBlock(true);
                    break;
            default:
                myGlovesMove.CanBlock(false);
                break;
        }
    }

    void Awake()
    {
        slogan = new string[] { "Great Save", "Super Save", "Clean Catching", "Awesome", "Good", "Well Done", "Not Bad" };
    }

    /// <summary>
    /// myGlovesMove must be found before OnEnterState, which calls CanBlock on it.
    /// </summary>
    public virtual void Start()
    {
        myTrans = transform;
        originPos = transform.position;
        // Raises the spin cap above Unity's default of 7 so the torque applied in Kicked is not
        // clipped as much.
        GetComponent<Rigidbody>().maxAngularVelocity = 15;

        glovesTrans = GameObject.FindGameObjectWithTag("Gloves").transform;
        myGlovesMove = GameObject.FindGameObjectWithTag("Gloves").GetComponent<GlovesMove>();

        OnEnterState(BallState.Static);
        // The ball is removed after 4 s whatever the outcome; SoccerShoe reveals its renderer on
        // the same 0.75 s timing.
        Invoke("Kicked", 0.75f);
        Invoke("SelfDestroy", 4f);
    }

    public virtual void Update()
    {
        if (currentState == BallState.Hold)
        {
            ProcessAttachGlovesPosition();
        }

    }

    /// <summary>
    /// Keeps the ball 0.15 in front of its parent and snaps that parent onto the origin of the
    /// gloves, which AttachToGloves made its parent.
    /// </summary>
    public void ProcessAttachGlovesPosition()
    {
        myTrans.localPosition = new Vector3(0f, 0f, 0.15f);
        myTrans.parent.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Applies the kick along kickDirection, a spin about the down axis scaled by kickForce * 100,
    /// and the banana force. It then marks the ball Moving, the only state in which catches and
    /// blocks count.
    /// </summary>
    public void Kicked()
    {
		GetComponent<Rigidbody>().AddForce(kickDirection * kickForce);
		GetComponent<Rigidbody>().AddTorque(Vector3.down * kickForce * 100);
		GetComponent<ConstantForce>().force = new Vector3(bananaForce, 0, 0);
        OnEnterState(BallState.Moving);
        SoundManager.PlayKickSound();
    }

    /// <summary>
    /// Clears only the linear velocity and returns the ball to originPos in the Static state.
    /// </summary>
    public void Reset()
    {
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        myTrans.position = originPos;
        OnEnterState(BallState.Static);
    }

    /// <summary>
    /// Reports the root ball object to the manager for the current mode, then destroys this object.
    /// </summary>
    public void SelfDestroy()
    {
        if (DataManager.mode == GameMode.Arcade)
        {
            SoccerManagerArcade.ReduceLiveSoccer(transform.root.gameObject);
        }
        if (DataManager.mode == GameMode.Endless)
        {
            SoccerManagerEndless.ReduceLiveSoccer(transform.root.gameObject);
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Runs all three checks on every trigger; each one filters by a different tag, so at most one
    /// acts on a given collider.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        ProcessHoldBall(other);
        ProcessKickIn(other);
        ProcessKickOut(other);
    }

    /// <summary>
    /// Glove contact is handled as a block; a goalpost hit shakes the camera and ends the curve
    /// through ProcessAfterKick.
    /// </summary>
    public void OnCollisionEnter(Collision other)
    {
        ProcessBlockBall(other.collider);
        if (other.collider.CompareTag("Goalpost"))
        {
            SoundManager.PlayHitGoalpostSound();
            CameraManager.Shake(0.01f, 0.8f);
            ProcessAfterKick();
        }
    }


    /// <summary>
    /// A goal costs a life only in Arcade and always breaks the combo. Entering Goal also cancels
    /// the reward of any AddCoin2 still pending from a block, and AddCoin then pays nothing.
    /// </summary>
    public virtual void ProcessKickIn(Collider other)
    {
        if (other.CompareTag("Goal"))
        {
            if (DataManager.mode == GameMode.Arcade)
            {
                DataManager.ReduceLife();
            }

            Combo.Reset();

            OnEnterState(BallState.Goal);

            Instantiate(hintPoint, myTrans.position, Quaternion.identity);

            ProcessAfterKick();

            SoundManager.PlayBooSound();

            CameraManager.Shake(0.03f, 0.5f, 0.08f);
            
        }
    }
    /// <summary>
    /// Only a Moving ball can be caught, so a ball already blocked, held or out cannot score twice.
    /// AddCombo runs before AddScore and AddCoin, so the reward uses the raised combo. Example:
    /// combo 2 becomes 3; a Banana ball then scores 50 * 5 * 3 = 750 and earns (3 + 1) * 5 = 20
    /// coins.
    /// </summary>
    public virtual void ProcessHoldBall(Collider other)
    {
        if (other.CompareTag("GoalHolder") && currentState == BallState.Moving)
        {
            OnEnterState(BallState.Hold);

            // Kinematic mode stops physics while the ball rides on the gloves; it also re-enters
            // Hold.
            SetRigidbodyNotWork();
            float multiTimes = 5f;
            AddCombo();
            AddScore(50, multiTimes);
            AddCoin(multiTimes);

            AttachToGloves();
            //Set rigidbody work again after 1 second
            if (style == BallStyle.ThreeBall)
            {
                // A ThreeBall is released after 0.3 s and every other style after 1 s.
                // SetRigidbodyWork then switches the ball to Out.
                Invoke("DetachFromGloves", 0.3f);
                Invoke("SetRigidbodyWork", 0.3f);
            }
            else
            {
                Invoke("DetachFromGloves", 1f);
                Invoke("SetRigidbodyWork", 1f);                
            }
            print("Catch a Goal");
            // Random.Range with int arguments excludes the maximum, so this picks one of slogans
            // 0–2.
            Display.ShowSlogan(slogan[Random.Range(0, 3)],-240f);
            SoundManager.PlaySloganHoldSound();
            ProcessAfterKick();

            SoundManager.PlayHoldSound();
            SoundManager.PlayCheerSound();
        }
    }

    public void ProcessKickOut(Collider other)
    {
        if (other.CompareTag("Out"))
        {
            SoundManager.PlayKickoutSound();
            OnEnterState(BallState.Out);
        }
    }

    /// <summary>
    /// A glove touch on a Moving ball scores 10 with multiplier 2 and does not raise the combo.
    /// Setting Out stops a later catch. Coins come 0.2 s later through AddCoin2.
    /// </summary>
    public virtual void ProcessBlockBall(Collider other)
    {
        if (other.CompareTag("Gloves") && currentState == BallState.Moving)
        {
            AddScore(10,2f);

            ProcessAfterKick();

            OnEnterState(BallState.Out);

            Invoke("AddCoin2", 0.2f);

        }
    }

    /// <summary>
    /// Catches of a ThreeBall do not raise the combo.
    /// </summary>
    public void AddCombo()
    {
        if (style != BallStyle.ThreeBall)
        {
             Combo.Add();
        }
    }

    public void AddCoin2()
    {
        if (currentState != BallState.Goal)
        {
            AddCoin(2f);
            // Picks one of the block slogans, indices 3–6.
            Display.ShowSlogan(slogan[Random.Range(3, 7)], -240f);
            SoundManager.PlaySloganBlockSound();
            SoundManager.PlayCheerSound();
        }
    }
    /// <summary>
    /// Pays nothing, and shows no popup, once the ball is in the Goal state. Endless mode also
    /// grants EXP. Example with combo 3 and multiTimes 5: Banana or Thunder gives (3 + 1) * 5 = 20,
    /// the top tier gives 40, and Normal ignores multiTimes and gives 3 / 4 floored + 1 = 1.
    /// </summary>
    public virtual void AddCoin(float multiTimes)
    {
        int prizeCoin = 0;
        if (currentState != BallState.Goal)
        {
            switch (style)
            {
                case BallStyle.Banana:
                case BallStyle.Thunder:
                    prizeCoin = (int)((Combo.count + 1) * multiTimes);
                    if (DataManager.mode == GameMode.Endless)
                    {
                        DataManager.AddCoinAndEXP(prizeCoin);
                    }
                    if (DataManager.mode == GameMode.Arcade)
                    {
                        DataManager.AddCoin(prizeCoin);
                    }
                    GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "coin", prizeCoin, "GamePlay", "CatchBananaBall");
                    break;
                case BallStyle.CornerBall:
                case BallStyle.ThreeBall:
                case BallStyle.RealFake:
                    prizeCoin = (int)((Combo.count + 1) * multiTimes * 2f);
                    if (DataManager.mode == GameMode.Endless)
                    {
                        DataManager.AddCoinAndEXP(prizeCoin);
                    }
                    if (DataManager.mode == GameMode.Arcade)
                    {
                        DataManager.AddCoin(prizeCoin);
                    }
                    GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "coin", prizeCoin, "GamePlay", "CatchRealFakeBall");
                    break;
                case BallStyle.Normal:
                    print(Combo.count);
                    prizeCoin = (int)(Combo.count / 4f) + 1;
                    if (DataManager.mode == GameMode.Endless)
                    {
                        DataManager.AddCoinAndEXP(prizeCoin);
                    }
                    if (DataManager.mode == GameMode.Arcade)
                    {
                        DataManager.AddCoin(prizeCoin);
                    }
                    GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "coin", prizeCoin, "GamePlay", "CatchNormalBall");
                    break;
                default:
                    break;
            }
            Display.ShowAddCoins("+" + prizeCoin,-150f);
        }
    }

    /// <summary>
    /// A combo of 0 counts as 1. Example with base 10, multiplier 2 and combo 4: Banana gives 80,
    /// CornerBall gives 160 (doubled after the int cast), and Normal ignores the multiplier and
    /// gives 40.
    /// </summary>
    public virtual void AddScore(int baseScore, float multiTimes)
    {
        switch (style)
        {
            case BallStyle.Banana:
            case BallStyle.Thunder:
                DataManager.AddScore((int)(baseScore * multiTimes * (Combo.count == 0 ? 1 : Combo.count)));
                break;
            case BallStyle.CornerBall:
            case BallStyle.ThreeBall:
            case BallStyle.RealFake:
                DataManager.AddScore((int)(baseScore * multiTimes * (Combo.count == 0 ? 1 : Combo.count))*2);
                break;
            case BallStyle.Normal:
                DataManager.AddScore(baseScore * (Combo.count == 0 ? 1 : Combo.count));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Invoked after a catch. Out keeps the gloves as a trigger until some ball enters Static or
    /// Moving.
    /// </summary>
    public void SetRigidbodyWork()
    {
        GetComponent<Rigidbody>().isKinematic = false;
        OnEnterState(BallState.Out);
    }

    public void SetRigidbodyNotWork()
    {
        GetComponent<Rigidbody>().isKinematic = true;
        OnEnterState(BallState.Hold);
    }

    /// <summary>
    /// Parents the whole root object, not just the ball, to the gloves. DetachFromGloves undoes
    /// this through myTrans.parent.parent, so both rely on the ball being a direct child of its
    /// root.
    /// </summary>
    public void AttachToGloves()
    {
        myTrans.root.parent = glovesTrans;
    }

    public void DetachFromGloves()
    {
        myTrans.parent.parent = null;
    }

    /// <summary>
    /// Ends the curve: sets drag to 0.4 and removes the banana force so the ball no longer swerves.
    /// </summary>
    public void ProcessAfterKick()
    {
        GetComponent<Rigidbody>().drag = 0.4f;
        GetComponent<ConstantForce>().force = Vector3.zero;
    }
}
