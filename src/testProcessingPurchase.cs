/*
 * Enables the purchase-processing panel through the shared ProcessingPurchase instance when this
 * object awakes.
 */
using UnityEngine;

public class testProcessingPurchase : MonoBehaviour {

	void Awake () {
        ProcessingPurchase.Instance.EnablePanel();
	}
	
	void Start () {
		
	}

	void Update () {
		
	}
}
