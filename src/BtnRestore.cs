/*
 * Component whose OnClick method has an empty body.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class BtnRestore : MonoBehaviour
{
	void OnClick ()
	{
	}


}
