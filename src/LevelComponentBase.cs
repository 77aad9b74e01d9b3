/*
 * The shared base for placeable level pieces. It answers rabbit triggers, steps and collisions
 * through virtual hooks, and converts itself to and from LevelComponentData. ParseToData captures
 * type, local transform and, for sliced sprites, size; subclasses call it and then append
 * Parameters. WriteDataTo applies the same fields, refits child box colliders and remembers the
 * position that Reset later restores. Fit snaps the piece vertically above the floor found below
 * it.
 */
using UnityEngine;
using Velletec.TopFinding;

public class LevelComponentBase : RabbitTriggerable, IFloorCollider
{
    public const float MaxJumpHight = 4;

    public LevelComponentType Type;

    private Vector3 _originPosition;

    public virtual void RabbitStepEnter(Rabbit rabbit)
    {
    }

    public virtual void RabbitCollisionEnter(Rabbit rabbit)
    {
    }

    public virtual void Reset()
    {
        this.gameObject.SetActive(true);
        transform.localPosition = _originPosition;
    }

    public virtual LevelComponentData ParseToData()
    {
        LevelComponentData data = new LevelComponentData();
        data.Type = this.Type;
        data.LocalPosition = transform.localPosition;
        // Only the z rotation is kept; LevelComponentData.Write then stores just the x and y of
        // position and scale.
        data.LocalRotation = transform.localEulerAngles.z;
        data.LocalScale = transform.localScale;

        SpriteRenderer renderer = GetComponent<SpriteRenderer>();

        if (renderer != null)
        {
            // Size is kept only for sliced sprites, where renderer.size defines the drawn area;
            // otherwise it stays zero.
            if (renderer.drawMode == SpriteDrawMode.Sliced)
            {
                data.Size = renderer.size;
            }
        }

        return data;
    }

    public virtual void WriteDataTo(LevelComponentData data)
    {
        Type = data.Type;
        transform.localPosition = data.LocalPosition;
        Vector3 euler = transform.localEulerAngles;
        euler.z = data.LocalRotation;
        transform.localEulerAngles = euler;
        transform.localScale = data.LocalScale;
        SpriteRenderer renderer = GetComponent<SpriteRenderer>();

        if (renderer != null)
        {
            if (renderer.drawMode == SpriteDrawMode.Sliced)
            {
                renderer.size = data.Size;
            }
        }

        // Runs after size and scale are applied, so each fitter sees the final dimensions.
        BoxCollider2DFitter[] fitters = GetComponentsInChildren<BoxCollider2DFitter>();

        for (int i = 0; i < fitters.Length; i++)
        {
            fitters[i].Fit();
        }

        // Reset returns the piece to this position, so it must match the loaded data.
        _originPosition = data.LocalPosition;
    }

    public void Fit()
    {

        // A wide box starting 1.5 below the piece sweeps downward, hitting only layer-9 colliders.
        Vector2 pos = new Vector2(transform.position.x, transform.position.y - 1.5f);
        Vector2 size = new Vector2(16.60281f, 0.5f);
        RaycastHit2D hit = Physics2D.BoxCast(pos, size, 0f, Vector2.down, Mathf.Infinity, Layers.onlyIncluding(9));

        if (hit.collider == null)
        {
            return;
        }

        Transform trans;

        // A hit collider with no component of its own is treated as a child, so its parent's y
        // sets the height.
        if (hit.collider.GetComponent<LevelComponentBase>() == null)
        {
            trans = hit.collider.transform.parent;
        }
        else
        {
            trans = hit.collider.transform;
        }

        // For example, a floor at y 2 places this piece at y 6, MaxJumpHight above it.
        float y = trans.position.y + MaxJumpHight;
        transform.position = new Vector3(transform.position.x, y, transform.position.z);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("Rabbit"))
        {
            RabbitCollisionEnter(other.gameObject.GetComponent<Rabbit>());
        }
    }
}
