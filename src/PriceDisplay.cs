/*
 * Shows or hides a fixed set of price widgets through static methods, so other code can call
 * SetPrice without a reference. Awake copies the inspector array into the static one, and this
 * must happen before SetPrice is called.
 */
using UnityEngine;

public class PriceDisplay : MonoBehaviour
{
    public GameObject[] children;
    static GameProduct product;
    static GameObject[] Children;


    void Awake()
    {
        Children = children;
        Hide();
    }

    public static void SetPrice(GameProduct product)
    {

        if (product.Bought)
            Hide();
        else
        {
            Show();
            // Element 1 of children must hold a UILabel; it receives Price, so overridden prices
            // appear here too.
            Children[1].GetComponent<UILabel>().text = product.Price.ToString();
        }

    }

    static void Hide()
    {
        foreach (var item in Children)
        {
            if (item)
            {
                item.SetActive(false);
            }
        }
    }

    static void Show()
    {
        foreach (var item in Children)
        {
            if (item)
            {
                item.SetActive(true);
            }
        }
    }

    void OnEnable()
    {
        // Deactivates the object on enable when no product is selected or the selected product is
        // owned.
        if (StoreManager.SelectedProduct == null || StoreManager.SelectedProduct.Bought)
        {
            gameObject.SetActive(false);
        }
    }
}
