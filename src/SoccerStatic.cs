/*
 * A ball that is never kicked. Its Start skips the base setup and only schedules removal after 4
 * s, and its Update does nothing, so it is never pinned to the gloves.
 */
using UnityEngine;

public class SoccerStatic : Soccer
{
    /// <summary>
    /// Does not call base.Start, so myTrans, originPos and myGlovesMove stay unset and no kick is
    /// scheduled.
    /// </summary>
    public override void Start()
    {
        Invoke("SelfDestroy",4f);
    }

    /// <summary>
    /// Reports the root object to the manager for the current mode, then destroys this object, with
    /// the same steps as Soccer.SelfDestroy.
    /// </summary>
    public new void SelfDestroy()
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

    public override void Update()
    {
        
    }
}
