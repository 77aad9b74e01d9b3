using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level map and one piece prefab per LevelComponentType, shared by the level scene and the
/// level factory. Floors: a sliced sprite on the piece and a fitted box on a child, layer 9; items
/// and hazards: a box on the piece, layer 13; walls (cage, door): layer 11. A floor's position is its
/// centre, an item's its base.
/// </summary>
public static class LevelPieces
{
    public const int FloorLayer = 9;

    public const int WallLayer = 11;

    public const int ItemLayer = 13;

    /// <summary>The start ground's top; spawn points sit on it.</summary>
    public const float GroundTop = 0f;

    private static Dictionary<string, GameObject> _prefabs;

    /// <summary>
    /// Makes the Map: start ground and rainbow start, spawn and piece parents, end floor, coin
    /// generator with its group, and every piece prefab wired.
    /// </summary>
    public static Map BuildMap()
    {
        var map = SceneKit.Make<Map>("Map");
        GameObject go = map.gameObject;
        map.SpawnPointParent = SceneKit.Make("SpawnPoints", go).transform;
        map.SpawnPoints = new List<Transform>();
        map.Mushrooms = new List<Mushroom>();
        SceneKit.Set(map, "_floorParent", SceneKit.Make("Pieces", go).transform);

        map.StartGround = Ground("StartGround", go);
        map.StartRinbow = Ground("StartRinbow", go);
        map.StartRinbow.SetActive(false);

        var endFloor = SceneKit.Make<EndFloor>("EndFloor", go);
        endFloor.gameObject.layer = FloorLayer;
        endFloor.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(6f, 0.5f);
        map.EndFloor = endFloor.transform;

        var generator = SceneKit.Make<MapCoinGenerator>("CoinGenerator", go);
        SceneKit.Set(generator, "_rangeX", new Vector2(-6f, 6f));
        var group = SceneKit.Make<CoinGroup>("CoinGroup", generator.gameObject);
        group.gameObject.SetActive(false);
        group.Radius = 1.2f;
        for (int i = -1; i <= 1; i++)
        {
            SceneKit.Make<GoldCoin>("Coin" + (i + 2), group.gameObject).transform.localPosition = new Vector3(i * 0.8f, 0f, 0f);
        }
        SceneKit.Set(generator, "_group", group);
        SceneKit.Set(map, "_coinGenerator", generator);

        foreach (KeyValuePair<string, GameObject> prefab in Prefabs())
        {
            SceneKit.Set(map, prefab.Key, prefab.Value);
        }

        return map;
    }

    /// <summary>
    /// A full-width platform whose top is GroundTop, collider on a child as on the floors.
    /// </summary>
    private static GameObject Ground(string name, GameObject parent)
    {
        var ground = SceneKit.Make(name, parent);
        ground.layer = FloorLayer;
        ground.transform.localPosition = new Vector3(0f, GroundTop - 0.5f, 0f);
        Sliced(ground, name, new Vector2(16.5f, 1f));
        var collider = SceneKit.Make<BoxCollider2D>("Collider", ground);
        collider.gameObject.layer = FloorLayer;
        collider.size = new Vector2(16.5f, 1f);
        return ground;
    }

    /// <summary>
    /// Map field name to prefab; built once, as assets survive scene loads.
    /// </summary>
    private static Dictionary<string, GameObject> Prefabs()
    {
        if (_prefabs != null)
        {
            return _prefabs;
        }

        _prefabs = new Dictionary<string, GameObject>
        {
            ["_yellowLongPrefab"] = Floor<LevelComponentBase>("YellowLong", LevelComponentType.NormalFloor, new Vector2(4f, 0.5f)),
            ["_yellowShortPrefab"] = Floor<LevelComponentBase>("YellowShort", LevelComponentType.NormalHiFloor, new Vector2(2f, 0.5f)),
            ["_scaleBlockPrefab"] = Floor<FloorScaler>("ScaleBlock", LevelComponentType.ScaleFloor, new Vector2(4f, 0.5f)),
            ["_crackBlockPrefab"] = Floor<FloorCracker>("CrackBlock", LevelComponentType.CrackFloor, new Vector2(3f, 0.5f)),
            ["_moveBlockPrefab"] = Floor<FloorMoving>("MoveBlock", LevelComponentType.MoveFloor, new Vector2(3f, 0.5f)),
            ["_teeterboardPrefab"] = Floor<FloorTeeterboard>("Teeterboard", LevelComponentType.Teeterboard, new Vector2(4f, 0.3f)),
            ["_updownFloorPrefabAuto"] = Floor<FloorUpDownAuto>("UpDownFloorAuto", LevelComponentType.UpDownFloorAuto, new Vector2(3f, 0.5f)),
            ["_updownFloorPrefabOrgan"] = Floor<FloorUpDownOrgan>("UpDownFloorOrgan", LevelComponentType.UpDownFloorOrgan, new Vector2(3f, 0.5f)),
            ["_cagePrefab"] = Floor<LevelComponentBase>("Cage", LevelComponentType.Cage, new Vector2(1f, 2f), WallLayer),
            ["_doorPrefab"] = Floor<Door>("Door", LevelComponentType.Door, new Vector2(16.5f, 0.5f), WallLayer),
            ["_thronPrefab"] = Item<Thorn>("Thron", LevelComponentType.Thorn, new Vector2(1f, 0.5f), false),
            ["_rockStonePrefab"] = Item<RockStone>("RockStone", LevelComponentType.RockStone, new Vector2(1f, 1f), false),
            ["_mushroomPrefab"] = Item<Mushroom>("Mushroom", LevelComponentType.Mushroom, new Vector2(1.5f, 0.6f), true),
            ["_keyPrefab"] = Item<Key>("Key", LevelComponentType.Key, new Vector2(0.8f, 0.8f), true),
            ["_carrotLevelPrefab"] = Item<CarrotLevelStone>("CarrotLevel", LevelComponentType.CarrotLevel, new Vector2(0.8f, 1f), true),
            ["_carrotChapterPrefab"] = Item<CarrotChapterStone>("CarrotChapter", LevelComponentType.CarrotChapter, new Vector2(1.2f, 1.5f), true),
            ["_mooncakePrefab"] = Item<Mooncake>("Mooncake", LevelComponentType.Mooncake, null, true),
            ["_cactusPrefab"] = Item<Cactus>("Cactus", LevelComponentType.Cactus, new Vector2(0.8f, 1.2f), true),
            ["_organPrefab"] = Item<Organ>("Organ", LevelComponentType.Organ, new Vector2(1f, 1f), true),
            ["_dogPrefab"] = Item<Dog>("Dog", LevelComponentType.Dog, new Vector2(1.2f, 1f), true),
            ["_bigThornPrefab"] = Item<BigThorn>("BigThorn", LevelComponentType.BigThron, new Vector2(2f, 1.5f), true),
            ["_catPrefab"] = Item<Cat>("Cat", LevelComponentType.Cat, null, true),
        };
        return _prefabs;
    }

    /// <summary>
    /// A floor-like piece: sliced sprite on the piece, box on a child sized to it by the fitter.
    /// The cracking floor's child passes steps on; the teeterboard's body brings contacts to it;
    /// the door's child trigger, just below the door, opens it.
    /// </summary>
    private static GameObject Floor<T>(string name, LevelComponentType type, Vector2 size, int layer = FloorLayer) where T : LevelComponentBase
    {
        return Player.Prefab(name, go =>
        {
            go.layer = layer;
            Sliced(go, name, size);
            var piece = go.AddComponent<T>();
            piece.Type = type;
            BoxCollider2D collider = FittedBox("Collider", go, size, layer);

            if (piece is FloorCracker)
            {
                SceneKit.Set(collider.gameObject.AddComponent<LevelComponentBaseCollsion>(), "_target", piece);
            }
            else if (piece is FloorTeeterboard)
            {
                go.AddComponent<Rigidbody2D>();
            }
            else if (piece is FloorMoving || piece is FloorUpDownAuto || piece is FloorUpDownOrgan)
            {
                SceneKit.Set(piece, "_moveSpeed", 2f);
            }
            else if (piece is Door door)
            {
                BoxCollider2D trigger = FittedBox("OpenTrigger", go, size, ItemLayer);
                trigger.isTrigger = true;
                trigger.offset = new Vector2(0f, -size.y);
                SceneKit.Set(trigger.gameObject.AddComponent<DoorOpenTrigger>(), "_door", door);
            }
        });
    }

    /// <summary>
    /// An item or hazard standing on its base: a box of that size on the piece (none when the box is
    /// on a child), a trigger unless it is met by contact (thorn, rock stone).
    /// </summary>
    private static GameObject Item<T>(string name, LevelComponentType type, Vector2? size, bool trigger) where T : LevelComponentBase
    {
        return Player.Prefab(name, go =>
        {
            go.layer = ItemLayer;
            var sprite = go.AddComponent<SpriteRenderer>();
            sprite.sprite = SceneKit.Asset<Sprite>(name);
            var piece = go.AddComponent<T>();
            piece.Type = type;
            if (size.HasValue)
            {
                Box(go, size.Value, trigger);
            }

            switch (piece)
            {
                case RockStone _:
                    go.AddComponent<Rigidbody2D>();
                    break;
                case Mushroom mushroom:
                    mushroom.MushroomSprite = sprite;
                    SceneKit.Set(mushroom, "_animator", go.AddComponent<Animator>());
                    break;
                case Mooncake _:
                    var stone = SceneKit.Make<PowerupStone>("PowerupStone", go);
                    stone.gameObject.layer = ItemLayer;
                    SceneKit.Set(stone, "_collider", Box(stone.gameObject, new Vector2(0.8f, 0.8f), true));
                    SceneKit.Set(stone, "_clip", SceneKit.Asset<AudioClip>("GetMooncake"));
                    break;
                case Organ organ:
                    SceneKit.Set(organ, "_openGameObject", SceneKit.Make<SpriteRenderer>("Open", go).gameObject);
                    SceneKit.Set(organ, "_lockedGameObject", SceneKit.Make<SpriteRenderer>("Locked", go).gameObject);
                    break;
                case Dog dog:
                    SceneKit.Set(dog, "_animator", go.AddComponent<Animator>());
                    SceneKit.Set(dog, "_moveSpeed", 2f);
                    SceneKit.Set(dog, "_probeLeft", Probe("ProbeLeft", go, -0.6f));
                    SceneKit.Set(dog, "_probeRight", Probe("ProbeRight", go, 0.6f));
                    break;
                case BigThorn bigThorn:
                    SceneKit.Set(bigThorn, "_animator", go.AddComponent<Animator>());
                    break;
                case Cat cat:
                    SceneKit.Set(cat, "_animator", go.AddComponent<Animator>());
                    var checker = SceneKit.Make<ColliderChecker>("Checker", go);
                    checker.gameObject.layer = ItemLayer;
                    Box(checker.gameObject, new Vector2(1.5f, 2f), true);
                    SceneKit.Set(cat, "_chacker", checker);
                    break;
            }
        });
    }

    private static void Sliced(GameObject go, string name, Vector2 size)
    {
        var sprite = go.AddComponent<SpriteRenderer>();
        sprite.sprite = SceneKit.Asset<Sprite>(name);
        sprite.drawMode = SpriteDrawMode.Sliced;
        sprite.size = size;
    }

    private static BoxCollider2D FittedBox(string name, GameObject parent, Vector2 size, int layer)
    {
        var collider = SceneKit.Make<BoxCollider2D>(name, parent);
        collider.gameObject.layer = layer;
        collider.size = size;
        collider.gameObject.AddComponent<BoxCollider2DFitter>();
        return collider;
    }

    /// <summary>
    /// A box resting on the object's origin.
    /// </summary>
    private static BoxCollider2D Box(GameObject go, Vector2 size, bool trigger)
    {
        var collider = go.AddComponent<BoxCollider2D>();
        collider.size = size;
        collider.offset = new Vector2(0f, size.y / 2f);
        collider.isTrigger = trigger;
        return collider;
    }

    /// <summary>
    /// A point 0.2 above the object's base where a downward ray starts (rabbit ground checks, dog probes).
    /// </summary>
    public static Transform Probe(string name, GameObject parent, float x)
    {
        var probe = SceneKit.Make(name, parent).transform;
        probe.localPosition = new Vector3(x, 0.2f, 0f);
        return probe;
    }
}
