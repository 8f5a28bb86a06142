/*
 * Unity component that holds an array of GameProduct entries as public state.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class ProductManager : MonoBehaviour {
	public GameProduct[] products;
}
