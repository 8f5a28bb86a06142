using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;

public class StoreKit : MonoBehaviour
{

}
