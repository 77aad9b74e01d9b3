using UnityEngine;

/// <summary>
/// Sizes its box collider to the sprite on its object, or else on its parent (the level piece).
/// </summary>
public class BoxCollider2DFitter : MonoBehaviour
{
    public void Fit()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer == null)
        {
            spriteRenderer = transform.parent.GetComponent<SpriteRenderer>();
        }
        GetComponent<BoxCollider2D>().size = spriteRenderer.size;
    }
}
