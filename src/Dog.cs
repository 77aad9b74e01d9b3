/*
 * Patrols a dog back and forth along a platform and kills the rabbit on contact. Each frame,
 * Update either walks the dog at _moveSpeed or, while it is standing, waits _standTime before
 * turning around. Two downward probes at the dog's sides decide when an edge has been reached.
 * OnEnable restarts the patrol walking left, and the Animator's IsStand flag follows the
 * walk/stand state.
 */
using UnityEngine;

public class Dog : LevelComponentBase
{
    [SerializeField] private Animator _animator;
    [SerializeField] private Transform _probeLeft;
    [SerializeField] private Transform _probeRight;

    [SerializeField] private float _moveSpeed = 4f;
    [SerializeField] private float _standTime = 1f;
    [SerializeField] private float _detectGroundDistance = 0.5f;

    private bool _isMovingLeft;
    private Transform _transform;
    private bool _isStanding;
    private float _timer;

    protected override void OnTriggerRabbit(Rabbit rabbit)
    {
        rabbit.TriggerDead();
    }

    private void Awake()
    {
        _transform = transform;
    }

    private void OnEnable()
    {
        // Every enable restarts the cycle from scratch: walking, heading left, timer at zero.
        _timer = 0;
        _isStanding = false;
        _isMovingLeft = true;
    }

    private void Update()
    {
        _timer += Time.deltaTime;

        if (_isStanding)
        {
            if (_timer > _standTime)
            {
                _isStanding = false;
                _isMovingLeft = !_isMovingLeft;
                // A scale x of 1 faces left and -1 mirrors the sprite to face right, matching the
                // new heading.
                _transform.localScale = new Vector3(_isMovingLeft ? 1 : -1, 1, 1);
                SetAnimMove();
                _timer = 0f;
            }

            return;
        }

        Vector3 v = _isMovingLeft ? Vector3.left : Vector3.right;
        _transform.position += v * _moveSpeed * Time.deltaTime;

        // The 0.5 s grace after a turn lets the dog walk back from the edge before the probes are
        // checked; otherwise a probe still over empty space would stop it again at once. Both
        // probes must be grounded for it to keep walking.
        if (_timer > 0.5f && (!IsLeftProbeGrounded() || !IsRightProbeGrounded()))
        {
            _isStanding = true;
            SetAnimStand();
            _timer = 0f;
        }
    }

    private void SetAnimMove()
    {
        AnimatorHelper.SetParameter(_animator, "IsStand", false);
    }

    private void SetAnimStand()
    {
        AnimatorHelper.SetParameter(_animator, "IsStand", true);
    }

    private bool IsLeftProbeGrounded()
    {
        // Only colliders on layer 9 count as ground; a missed ray has no collider and distance 0.
        RaycastHit2D hit = Physics2D.Raycast(_probeLeft.position, Vector2.down, float.MaxValue, Velletec.TopFinding.Layers.onlyIncluding(9));
        float result = hit.distance;
        // Grounded only when a hit exists and lies closer than _detectGroundDistance; for example,
        // a hit 0.7 below with the default 0.5 counts as a drop.
        return hit.collider != null && result < _detectGroundDistance;
    }

    private bool IsRightProbeGrounded()
    {
        RaycastHit2D hit = Physics2D.Raycast(_probeRight.position, Vector2.down, float.MaxValue, Velletec.TopFinding.Layers.onlyIncluding(9));
        float result = hit.distance;
        return hit.collider != null && result < _detectGroundDistance;
    }
}
