/*
 * A ball whose catch also grants a life. The catch gives the base rewards with multiplier 5 and
 * then calls DataManager.AddLife. It always releases after 1 s, even for the ThreeBall style;
 * blocks and goals behave as in Soccer.
 */
using UnityEngine;

public class SoccerAddLife : Soccer
{

    public override void ProcessHoldBall(Collider other)
    {
        if (other.CompareTag("GoalHolder") && CurrentState == BallState.Moving)
        {
            OnEnterState(BallState.Hold);

            SetRigidbodyNotWork();
            float multiTimes = 5f;
            AddCombo();
            AddScore(50, multiTimes);
            AddCoin(multiTimes);

            // The life is added only on a catch, after the score and coins.
            DataManager.AddLife();

            AttachToGloves();
            //Set rigidbody work again after 1 second
            Invoke("SetRigidbodyWork", 1f);
            Invoke("DetachFromGloves", 1f);
            print("Catch a Goal");
            Display.ShowSlogan(slogan[Random.Range(0, 3)], -240f);
            SoundManager.PlaySloganHoldSound();
            ProcessAfterKick();
            SoundManager.PlayCheerSound();
            SoundManager.PlayHoldSound();
        }
    }

}
