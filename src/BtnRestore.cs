using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class BtnRestore : MonoBehaviour
{
	void OnClick ()
	{
	}


}
