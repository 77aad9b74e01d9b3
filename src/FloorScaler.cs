/*
 * A sliced sprite whose width oscillates by ScaleWidth around its starting size. Start records a
 * narrow and a wide target width. Update grows or shrinks renderer.size.x at _scaleSpeed per
 * second and flips the target on arrival, with no pause. ScaleWidth is saved as the single data
 * parameter.
 */
using UnityEngine;

public class FloorScaler : LevelComponentBase
{
    [SerializeField] public float ScaleWidth = 2f;
    [SerializeField] private float _scaleSpeed = 5f;

    private float _leftWidth;
    private float _rightWidth;

    private SpriteRenderer _renderer;
    private float _targetWidth;

    public override LevelComponentData ParseToData()
    {
        LevelComponentData data = base.ParseToData();
        data.Parameters.Add(ScaleWidth);
        return data;
    }

    public override void WriteDataTo(LevelComponentData data)
    {
        base.WriteDataTo(data);
        ScaleWidth = data.Parameters[0];
    }

    private void Start()
    {
        Record();
    }

    private void Record()
    {
        _renderer = GetComponent<SpriteRenderer>();
        // A starting width of 6 with ScaleWidth 2 cycles between 4 and 8, shrinking first.
        _leftWidth = _renderer.size.x - ScaleWidth;
        _rightWidth = _renderer.size.x + ScaleWidth;
        _targetWidth = _leftWidth;
    }

    private void Update()
    {
        _renderer.size = Vector2.MoveTowards(_renderer.size, new Vector2(_targetWidth, _renderer.size.y), _scaleSpeed * Time.deltaTime);

        // MoveTowards lands exactly on the target width, so this equality test does trigger.
        if (_renderer.size.x == _targetWidth)
        {
            _targetWidth = _targetWidth == _leftWidth ? _rightWidth : _leftWidth;
        }
    }
}
