/*
 * Each LateUpdate copies the target's position to this object when the target has moved since the
 * last copy, setting Y to 0 when lockY is on. Rotation is reset to zero every frame, even while
 * the target is still.
 */
using UnityEngine;

public class ConstrainSimple : MonoBehaviour {
	
	public Transform target;

	Transform _myTrans;
	Vector3 _targetLastPosition;
	
	public bool lockY = true;
	
	void Awake() {
		_myTrans = transform;
		
		if(target)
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
