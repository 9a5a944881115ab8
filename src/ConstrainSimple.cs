/*
 * Copies the target's position onto this object each LateUpdate, after other updates have run. It
 * only acts on frames where the target has moved since the last copy.
 */
using UnityEngine;

public class ConstrainSimple : MonoBehaviour
{

    public Transform target;
    private Transform _myTrans;
    private Vector3 _targetLastPosition;
    public bool lockY = true;

    // Use this for initialization
    void Awake()
    {
        _myTrans = transform;

        if (target)
        {
            _targetLastPosition = target.position;
        }
    }

    // Once everything is done, it would be perfect to perform the constrain.
    void LateUpdate()
    {
        ProcessConstrain();
    }


    void ProcessConstrain()
    {
        // A missing target is skipped, and an unmoved target leaves this object wherever other
        // code put it.
        if (target && target.position - _targetLastPosition != Vector3.zero)
        {
            if (lockY)
            {
                // The height follows the target, raised by 0.015: a target at y 2 puts this object
                // at 2.015.
                _myTrans.position = new Vector3(target.position.x, target.position.y+0.015f, target.position.z);
            }
            
            else
            {
                _myTrans.position = new Vector3(target.position.x, _myTrans.position.y, target.position.z);
            }
            _targetLastPosition = target.position;              
        }
    }
}
