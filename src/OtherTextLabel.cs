using UnityEngine;

/// <summary>
/// Marks a product's "Owned" label; GameProduct finds it among its children.
/// </summary>
public class OtherTextLabel : MonoBehaviour {
}
