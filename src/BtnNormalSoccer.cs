/*
 * Marks its GameProduct bought in PlayerPrefs and buys it at Awake, so the product is always
 * owned; a tap selects it.
 */
using UnityEngine;

public class BtnNormalSoccer : MonoBehaviour {

    GameProduct product;
    void Awake()
    {
        product = GetComponent<GameProduct>();
        PlayerPrefs.SetInt("Bought" + product.Name, 1);
        product.Buy();
        
    }
	void OnClick () {
  
        StoreManager.SelectProduct(product);
	}

}
