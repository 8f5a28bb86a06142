/*
 * When a collider tagged Soccer hits the gloves, spawns the hitEffect prefab at the first contact
 * point and plays the glove hit sound.
 */
using UnityEngine;

public class GlovesHit : MonoBehaviour
{
    public GameObject hitEffect;

    private Transform myTrans;

    // Use this for initialization
    void Start()
    {
        myTrans = transform;
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.collider.CompareTag("Soccer"))
        {
            ProcessHit(other.contacts);
            SoundManager.PlayHitGlove();
        }
    }

    private void ProcessHit(ContactPoint[] contacts)
    {
        Instantiate(hitEffect, contacts[0].point, Quaternion.identity);
    }
}
