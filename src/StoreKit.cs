/*
 * Defines a MonoBehaviour component with no fields or methods.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class StoreKit : MonoBehaviour
{

}
