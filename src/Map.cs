/*
 * Holds one level's layout: spawn points, an end floor, and level components built from prefabs
 * under a floor parent. ParseToMapData walks the children into a MapData for saving.
 * InstallDataToMap goes the other way: it picks a prefab for each component type and lets each
 * component apply its own data. ClearOldComponent empties the map before a new load. InitMap then
 * numbers the carrot stones and may scatter coins, and Reset returns the components to their start
 * state between tries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class Map : MonoBehaviour
{
    [SerializeField]
    public Transform SpawnPointParent;

    [SerializeField]
    public List<Transform> SpawnPoints;

    [SerializeField]
    public List<Mushroom> Mushrooms;

    [SerializeField]
    public Transform EndFloor;

    [SerializeField]
    public int CurrentLevel;

    [FormerlySerializedAs("CoinGenerator")] [SerializeField]
    private MapCoinGenerator _coinGenerator;

    [SerializeField]
    private Transform _floorParent;

    [SerializeField]
    private GameObject _yellowLongPrefab;

    [SerializeField]
    private GameObject _yellowShortPrefab;

    [SerializeField]
    private GameObject _scaleBlockPrefab;

    [SerializeField]
    private GameObject _crackBlockPrefab;

    [SerializeField]
    private GameObject _moveBlockPrefab;

    [SerializeField]
    private GameObject _teeterboardPrefab;

    [SerializeField]
    private GameObject _thronPrefab;

    [SerializeField]
    private GameObject _rockStonePrefab;

    [SerializeField]
    private GameObject _mushroomPrefab;

    [SerializeField]
    private GameObject _cagePrefab;

    [SerializeField]
    private GameObject _keyPrefab;

    [SerializeField]
    private GameObject _doorPrefab;

    [SerializeField]
    private GameObject _carrotLevelPrefab;

    [SerializeField]
    private GameObject _carrotChapterPrefab;

    [SerializeField]
    private GameObject _mooncakePrefab;

    [SerializeField]
    private GameObject _cactusPrefab;

    [SerializeField]
    public GameObject StartGround;

    [SerializeField]
    public GameObject StartRinbow;

    [SerializeField]
    private GameObject _updownFloorPrefabAuto;

    [SerializeField]
    private GameObject _updownFloorPrefabOrgan;

    [SerializeField]
    private GameObject _organPrefab;

    [SerializeField]
    private GameObject _dogPrefab;

    [SerializeField]
    private GameObject _catPrefab;

    [SerializeField]
    private GameObject _bigThornPrefab;

    /// <summary>
    /// Half the playable width; OnDrawGizmos marks x plus and minus this value from the map's
    /// position.
    /// </summary>
    private const float _clampLineX = 8.25f;

    private List<CarrotLevelStone> _carrotList;

    /// <summary>
    /// Passes true so that inactive components are found too, such as mushrooms hidden after their
    /// last bounce, and each of them restores itself.
    /// </summary>
    public void Reset()
    {
        LevelComponentBase[] components = GetComponentsInChildren<LevelComponentBase>(true);
        for (var i = 0; i < components.Length; i++)
        {
            components[i].Reset();
        }
    }

    public void InitMap()
    {
        _carrotList = new List<CarrotLevelStone>();
        var childrens = GetComponentsInChildren<CarrotLevelStone>();
        _carrotList.AddRange(childrens);
        // Sort uses CarrotLevelStone's own ordering, so the index each stone receives from
        // Reset(i) follows that order rather than the hierarchy order.
        _carrotList.Sort();
        for (var i = 0; i < _carrotList.Count; i++)
        {
            _carrotList[i].Reset(i);
        }

        // Coins appear only on a level's first InitMap. After generating them, storage marks the
        // level as coinless, so later calls skip this block.
        var isHaveCoin = PlayerDataStorage.GetIsLevelHaveCoin(CurrentLevel);
        if (isHaveCoin)
        {
            _coinGenerator.Generate(this, GetCurrentLevelCoinCount());
            PlayerDataStorage.SetLevelHaveNotCoin(CurrentLevel);
        }
    }

    public void ClearOldComponent()
    {
        // Walks from the last child down, because detaching a child shifts the indices of the
        // children after it.
        for (var i = _floorParent.childCount - 1; i >= 0; i--)
        {
            // Off the map at once: Destroy waits for the frame's end, InitMap counts carrots before.
            Transform child = _floorParent.GetChild(i);
            child.SetParent(null);
            child.gameObject.DestoryBaseRunTime();
        }

        for (var i = SpawnPointParent.childCount - 1; i >= 0; i--)
        {
            SpawnPointParent.GetChild(i).gameObject.DestoryBaseRunTime();
        }

        // The lists hold only references; clearing them keeps InstallDataToMap from adding to
        // stale entries.
        SpawnPoints.Clear();
        Mushrooms.Clear();
    }

    public MapData ParseToMapData()
    {
        MapData data = new MapData();
        // Positions are stored in the map's local space, so a saved level loads the same way
        // wherever the map object sits.
        data.EndFloorPosition = this.EndFloor.localPosition;
        for (var i = 0; i < SpawnPointParent.childCount; i++)
        {
            Transform child = SpawnPointParent.GetChild(i);
            Vector3 spawnPosition = child.localPosition;
            data.SpawnPointDatas.Add(spawnPosition);
        }

        // Called without the include-inactive flag, so only active components are saved.
        var items = GetComponentsInChildren<LevelComponentBase>();
        for (int i = 0; i < items.Length; i++)
        {
            data.LevelComponents.Add(items[i].ParseToData());
        }

        CheckLevelCarrot();
        return data;
    }

    public void InstallDataToMap(MapData data)
    {
        // Only the first entry of SpawnPointDatas is rebuilt, so the data must hold at least one
        // spawn point or the index throws.
        for (var i = 0; i < 1; i++)
        {
            var loadSpawnPoint = new GameObject("SpawnPoint " + i).GetComponent<Transform>();
            loadSpawnPoint.SetParent(SpawnPointParent);
            loadSpawnPoint.localPosition = data.SpawnPointDatas[i];
            SpawnPoints.Add(loadSpawnPoint);
        }

        // Components are created in their saved order, and each one's WriteDataTo restores its
        // state.
        for (var i = 0; i < data.LevelComponents.Count; i++)
        {
            var componentData = data.LevelComponents[i];
            CreateLevelComponent(componentData);
        }

        EndFloor.transform.localPosition = data.EndFloorPosition;
    }

    public GameObject CreateLevelComponent(LevelComponentType Type)
    {
        // A type with no case in GetLevelComponentPrefab yields null here, and Instantiate throws
        // on a null original.
        var prefab = Instantiate(GetLevelComponentPrefab(Type));
        // SetParent with its default keeps the instance's world position.
        prefab.transform.SetParent(_floorParent);
        return prefab;
    }

    public GameObject CreateLevelComponent(LevelComponentData data)
    {
        GameObject componentGo = CreateLevelComponent(data.Type);
        // The prefab root must carry a LevelComponentBase; otherwise component is null and the
        // next call throws.
        LevelComponentBase component = componentGo.GetComponent<LevelComponentBase>();
        component.WriteDataTo(data);
        return componentGo;
    }

    private int GetCurrentLevelCoinCount()
    {
        // Integer division raises the count every 13 levels: level 5 gives (0+1)*2 = 2 groups,
        // level 13 gives 4, and level 27 gives (2+1)*2 = 6.
        return (CurrentLevel / 13 + 1) * 2;
    }

    private void CheckLevelCarrot()
    {
        var check = gameObject.GetComponentsInChildren<CarrotLevelStone>();
    }

    /// <summary>
    /// Each case returns its own serialized prefab field, so a field left unassigned in the
    /// inspector makes that type load as null.
    /// </summary>
    private GameObject GetLevelComponentPrefab(LevelComponentType type)
    {
        switch (type)
        {
            case LevelComponentType.Cage:
                return _cagePrefab;
            case LevelComponentType.Door:
                return _doorPrefab;
            case LevelComponentType.Key:
                return _keyPrefab;
            case LevelComponentType.Mushroom:
                return _mushroomPrefab;
            case LevelComponentType.CarrotLevel:
                return _carrotLevelPrefab;
            case LevelComponentType.CarrotChapter:
                return _carrotChapterPrefab;
            case LevelComponentType.NormalFloor:
                return _yellowLongPrefab;
            case LevelComponentType.NormalHiFloor:
                return _yellowShortPrefab;
            case LevelComponentType.ScaleFloor:
                return _scaleBlockPrefab;
            case LevelComponentType.CrackFloor:
                return _crackBlockPrefab;
            case LevelComponentType.MoveFloor:
                return _moveBlockPrefab;
            case LevelComponentType.Teeterboard:
                return _teeterboardPrefab;
            case LevelComponentType.Thorn:
                return _thronPrefab;
            case LevelComponentType.RockStone:
                return _rockStonePrefab;
            case LevelComponentType.Mooncake:
                return _mooncakePrefab;
            case LevelComponentType.Cactus:
                return _cactusPrefab;
            case LevelComponentType.UpDownFloorAuto:
                return _updownFloorPrefabAuto;
            case LevelComponentType.UpDownFloorOrgan:
                return _updownFloorPrefabOrgan;
            case LevelComponentType.Organ:
                return _organPrefab;
            case LevelComponentType.Dog:
                return _dogPrefab;
            case LevelComponentType.BigThron:
                return _bigThornPrefab;
            case LevelComponentType.Cat:
                return _catPrefab;
            default:
                return null;
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawLine(new Vector3(transform.position.x + _clampLineX, transform.position.y, 0),
            new Vector3(transform.position.x + _clampLineX, transform.position.y + 300, 0));
        Gizmos.DrawLine(new Vector3(transform.position.x + -_clampLineX, transform.position.y, 0),
            new Vector3(transform.position.x + -_clampLineX, transform.position.y + 300, 0));
    }
}
