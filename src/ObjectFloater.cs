using UnityEngine;

/// <summary>
/// Bobs the object up and down. It moves by the change of its offset, so moves made by others are kept.
/// </summary>
public class ObjectFloater : MonoBehaviour
{
    [SerializeField]
    private float _height = 0.2f;

    [SerializeField]
    private float _speed = 0.4f;

    private float _offset;

    private void Update()
    {
        float offset = Mathf.PingPong(Time.time * _speed, _height);
        transform.localPosition += Vector3.up * (offset - _offset);
        _offset = offset;
    }
}
