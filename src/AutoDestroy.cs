/*
 * Destroys its GameObject destroyAfterSeconds after each enable, restarting the timer if the
 * object is enabled again first.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour {
	
	public float destroyAfterSeconds = 2f;
	
	void OnEnable() {
		//删除自己，解除已经存在的“删除自己”的命令
		if(IsInvoking("SelfDestroy"))	CancelInvoke("SelfDestroy");
		Invoke("SelfDestroy", destroyAfterSeconds);
	}
	
	//自我删除函数 Self destroy function
	void SelfDestroy() {
		if(gameObject)	Destroy(gameObject);
	}
}
