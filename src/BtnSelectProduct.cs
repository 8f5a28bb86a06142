/*
 * Caches its GameProduct at Start and hands it to StoreManager.SelectProduct on each tap.
 */
using UnityEngine;

public class BtnSelectProduct : MonoBehaviour {

    GameProduct product;
    void Start()
    {
        product = GetComponent<GameProduct>();
    }
	void OnClick () {
  
        StoreManager.SelectProduct(product);
	}




}
