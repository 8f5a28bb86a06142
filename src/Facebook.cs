/*
 * Component that only stores an app ID set in the Inspector.
 */
using UnityEngine;

public class Facebook : MonoBehaviour
{
	public string appID;
}
