/*
 * Opens a fixed forum web address through Application.OpenURL.
 */
using UnityEngine;

public class BtnXiaomi : MonoBehaviour
{
	void OnClick()
	{
		Application.OpenURL("http://bbs.xiaomi.cn/");
	}
}
