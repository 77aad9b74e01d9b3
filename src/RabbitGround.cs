/*
 * Decides each physics step whether the rabbit stands on ground and which object that is. Rays
 * cast down from the check points find the nearest solid surface. The highest Y since leaving
 * ground measures the fall. A surface within reach while falling pulls the body onto it. The
 * results go to IsGrounded and GroundObject on the move model. On the first grounded step after
 * being airborne, it runs the landing logic: it raises OnTouchGround, checks for a fatal fall,
 * notifies floor components, and attaches the rabbit to the ground object.
 */
using System;
using System.Collections.Generic;
using Garlalor;
using Velletec;
using UnityEngine;
using Object = System.Object;

public class RabbitGround : ElementBehavior<Rabbit>
{
    [SerializeField] private List<Transform> _chackPoints;
    [SerializeField] private float _adjustTopY = 0.3f;
    [SerializeField] private float _detectGroundDistance = 0.3f;
    [SerializeField] private float _minDistanceToStick = 0.4f;
    [SerializeField] private float _maxDropDistanceToDead = 10f;

    private RabbitMoveModel _moveModel;

    private bool _lastFrameIsGrounded = false;

    private RaycastHit2D _hit;

    private float _startDownMaxY;

    protected override void OnInit()
    {
        _moveModel = Context.MoveModel;
    }

    private void FixedUpdate()
    {
        // The order of these steps matters. The hit is refreshed before anything reads it.
        // Snapping runs before DetectGrounded, so a snapped hit, whose distance is set to 0,
        // counts as grounded in the same step.
        UpdateHit();
        UpdateDropDownDistance();
        if (_moveModel.IsGrounded == false && _moveModel.IsUping == false)
        {
            HandleStickGround();
        }

        _moveModel.IsGrounded = DetectGrounded();
        _moveModel.GroundObject = _moveModel.IsGrounded ? _hit.collider.gameObject : null;

        // Only the change from airborne to grounded runs the landing logic, so it happens once per
        // landing rather than on every grounded step.
        if (_hit.collider != null && Context.MoveModel.IsGrounded && _lastFrameIsGrounded == false)
        {
            _moveModel.OnTouchGround();
            UpdateTouchFloor();
        }

        _lastFrameIsGrounded = Context.MoveModel.IsGrounded;
    }

    private void UpdateDropDownDistance()
    {
        // While airborne, _startDownMaxY keeps the peak height. On ground, or while touching a
        // mushroom, it follows the current Y, which makes DropDownDistance 0. Example: a peak of
        // 12 and a current Y of 1 give a distance of 11, which exceeds the default limit of 10.
        if (_moveModel.IsGrounded == false && _moveModel.IsTouchMoshroom == false)
        {
            _startDownMaxY = Mathf.Max(Context.Transform.position.y, _startDownMaxY);
        }
        else
        {
            _startDownMaxY = Context.Transform.position.y;
        }

        _moveModel.DropDownDistance = _startDownMaxY - Context.Transform.position.y;
    }

    private void UpdateTouchFloor()
    {
        if (_moveModel.DropDownDistance > _maxDropDistanceToDead)
        {
            Context.TriggerDead();
        }

        // Every MonoBehaviour on the hit object that implements IFloorCollider gets
        // RabbitStepEnter with the rabbit.
        MonoBehaviour[] legacyComponents = _hit.collider.GetComponents<MonoBehaviour>();
        foreach (var legacyComponent in legacyComponents)
        {
            IFloorCollider floorCollider = legacyComponent as IFloorCollider;
            if (floorCollider != null)
            {
                floorCollider.RabbitStepEnter(Context);
            }
        }

        // GroundAttachTransform becomes a child of the ground object at the rabbit's position.
        // RabbitGroundObjectUpdater copies that position back while the rabbit is grounded, so a
        // moving ground carries the rabbit with it.
        Context.GroundAttachTransform.SetParent(_moveModel.GroundObject.transform);
        Context.GroundAttachTransform.position = Context.Transform.position;
    }

    private void UpdateHit()
    {
        // Keeps the nearest non-trigger hit across all check points. If none hits, _hit keeps its
        // collider from an earlier step but out of reach, so nothing counts as ground below.
        var minimumDistance = float.MaxValue;
        _hit.distance = float.MaxValue;
        for (var i = 0; i < _chackPoints.Count; i++)
        {
            var hit = Physics2D.Raycast(_chackPoints[i].position,
                Vector2.down, float.MaxValue, Velletec.TopFinding.Layers.onlyIncluding(9, 13));
            if (hit.distance < minimumDistance && hit.collider != null && hit.collider.isTrigger == false)
            {
                _hit = hit;
                minimumDistance = hit.distance;
            }
        }
    }

    private bool DetectGrounded()
    {
        
        // While airborne, a hit on an object whose parent has a Sliced SpriteRenderer counts only
        // if it is within _adjustTopY of the sprite's top edge. The top edge is the centre Y plus
        // half the height. Example: centre 2, height 2, top 3; with the default 0.3, a hit at 2.6
        // is below 2.7 and is rejected.
        if (_moveModel.IsGrounded == false)
        {
            var parent = _hit.collider.transform.parent;
            var render = parent.GetComponent<SpriteRenderer>();

            if (render != null)
            {
                if (render.drawMode == SpriteDrawMode.Sliced)
                {
                    var renderTop = render.transform.position.y + (render.size.y / 2);
                    if (_hit.point.y < renderTop - _adjustTopY)
                    {
                        return false;
                    }
                }
            }
        }

        // A rising rabbit never counts as grounded, even when a hit is within reach.
        return _hit.distance < _detectGroundDistance && _moveModel.IsUping == false;
    }

    private void HandleStickGround()
    {
        // Runs while falling. A surface within _minDistanceToStick pulls the body onto the hit
        // point, which is also recorded as ArriveYValue. If the player is not touching, it also
        // asks RabbitMove to zero the vertical speed on its next step.
        if (_hit.distance <= _minDistanceToStick)
        {
            Context.Rigidbody.position = new Vector2(Context.Rigidbody.position.x, _hit.point.y);
            Context.Model.ArriveYValue = _hit.point.y;
            if (Context.Model.IsInputTouching == false)
            {
                Context.MoveModel.NeedSetStandingFloorSpeed = true;
            }

            // Zeroing the distance lets DetectGrounded, which runs later in the same step, accept
            // this hit.
            _hit.distance = 0;
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(_hit.point, 0.2f);

        for (var i = 0; i < _chackPoints.Count; i++)
        {
            Gizmos.DrawLine(_chackPoints[i].position, _chackPoints[i].position + Vector3.down * _detectGroundDistance);
        }
    }
}
