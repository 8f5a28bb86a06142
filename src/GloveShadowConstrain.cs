/*
 * Works like ConstrainSimple, but Start finds the target itself as the object tagged Gloves.
 * LateUpdate then follows its position, with Y set to 0 when lockY is on, and keeps rotation at
 * zero.
 */
using UnityEngine;

public class GloveShadowConstrain : MonoBehaviour {
	
	public Transform target;
	
	Transform _myTrans;
	Vector3 _targetLastPosition;
	
	public bool lockY = true;
	
	void Start()
	{
		target = GameObject.FindGameObjectWithTag("Gloves").transform;
		
		_myTrans = transform;
		_targetLastPosition = target.position;
	}
	
	void LateUpdate() {
		ProcessConstrain();
	}
	
	void ProcessConstrain() {
		if(target && (target.position-_targetLastPosition != Vector3.zero)) {
			if(lockY){
				_myTrans.position = new Vector3(target.position.x, 0, target.position.z);
			} else {
				_myTrans.position = new Vector3(target.position.x, target.position.y, target.position.z);
			}
			
			_targetLastPosition = target.position;
		}
		_myTrans.eulerAngles = Vector3.zero;
	}
}
