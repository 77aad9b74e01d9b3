/*
 * Scatters coin groups over a map. Generate tries random points inside a fixed x range and from y
 * 0 up to the end floor plus a margin, and casts a group wherever the CoinGroup accepts the point.
 */
using System;
using UnityEngine;

public class MapCoinGenerator : MonoBehaviour
{
    [SerializeField]
    private Vector2 _rangeX;

    [SerializeField]
    private CoinGroup _group;

    [SerializeField]
    private float _extendEndFloor = 4;
    
    private int _groupCount;

    public void Generate(Map map, int groupCount)
    {
        // The group object is shown only while placing and is hidden again at the end.
        _group.gameObject.SetActive(true);
        _groupCount = groupCount;
        Vector2 rangeY = new Vector2(0, map.EndFloor.transform.position.y+_extendEndFloor);
        // Makes at most 100 tries, so a crowded map can end up with fewer groups than requested.
        for (int i = 0; i < 100; i++)
        {
            if (_groupCount == 0) break;
            float randomX = UnityEngine.Random.Range(_rangeX.x, _rangeX.y);
            float randomY = UnityEngine.Random.Range(rangeY.x,rangeY.y);
            Vector2 randomPos = new Vector2(randomX, randomY);
            if (_groupCount != 0 && _group.CanCastGroup(randomPos))
            {
                _groupCount--;
                _group.CastCoin(randomPos);
            }
        }

        _group.gameObject.SetActive(false);
    }
    
}
