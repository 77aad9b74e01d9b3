/*
 * Turns the object by _rotateAngle degrees about its local z axis whenever the frame count is a
 * multiple of _durationAngle, and also when the inspector button is pressed.
 */
using Prime31;
using UnityEngine;
public class SunRotater : MonoBehaviour , IObjectInspectable
{
    [SerializeField] private float _rotateAngle = 15;
    [SerializeField] private float _durationAngle = 30;
    [MakeButton]
    public void Rotate() {
        transform.localEulerAngles = new Vector3(0,0, transform.localEulerAngles.z + _rotateAngle);
    }
    void Update()
    {
        if(Time.frameCount % _durationAngle==0){
            Rotate();
        }
    }
}
