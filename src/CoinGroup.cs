/*
 * A layout of child GoldCoin markers. Casting it moves the group to a point and spawns one pooled
 * coin at each marker's position. CanCastGroup first tests whether a circle or a box of the
 * configured size at that point overlaps any 2D collider.
 */
using UnityEngine;
using Prime31;
public class CoinGroup : MonoBehaviour, IObjectInspectable
{
    public const string CoinPrefabID = "GoldCoin";

    [SerializeField]
    public CastType Type;

    [Header("Circle")]
    [SerializeField]
    public float Radius = 1f;

    [Header("Box")]
    [SerializeField]
    public Vector2 Size = new Vector2(1f, 1f);

    public enum CastType
    {
        Circle,
        Box,
    }

    [MakeButton]
    private void Check()
    {
        Debug.Log("Can cast :" + CanCastGroup(transform.position));
    }

    public void CastCoin(Vector2 position)
    {
        // The group moves first so the child markers, and with them the spawned coins, land around
        // the new position.
        transform.position = position;
        // Passing true also counts inactive markers.
        var coins = GetComponentsInChildren<GoldCoin>(true);
        for (int i = 0; i < coins.Length; i++)
        {
            var coinObject = PoolManager.Instance.CreateObject(CoinPrefabID);
            coinObject.transform.position = coins[i].transform.position;
        }
    }

    public bool CanCastGroup(Vector2 position)
    {
        var targetCollider2D = this.Overlap(position);
        // Any collider found blocks the cast, whatever it belongs to.
        return targetCollider2D == null;
    }

    private Collider2D Overlap(Vector2 position)
    {
        if (Type == CastType.Circle)
        {
            return Physics2D.OverlapCircle(position, Radius);
        }
        else
        {
            // An angle of 0 keeps the box axis-aligned. Size is the full width and height, not
            // half-extents.
            return Physics2D.OverlapBox(position, Size, 0);
        }
    }

}
