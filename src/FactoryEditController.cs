/*
 * Builds the editable scene when editing starts. It clears old components and loads the file at
 * the current edit path. With data, it rebuilds the spawn points, components and end floor; with
 * no data, it places one spawn point marker at the parent's origin. Every rebuilt component gets
 * edit setup and a ComponentSetter, as new ones do.
 */
using Garlalor;
using UnityEngine;

public class FactoryEditController : ElementBehavior<LevelFactory>
{
    [SerializeField]
    private GameObject _endfloorSetter;

    [SerializeField]
    private GameObject _spawnPointEditorPrefab;

    public void StartEdit()
    {
        Context.Map.ClearOldComponent();
        // Null for a new, empty file and also for a file that fails to parse.
        MapData mapData = Context.GetController<FactoryOutput>().GetCurrentMapData();
        
        if(mapData!=null)
        {
            InstallDataToMap(Context.Map, mapData);
        }
        else
        {
            //init new data
            var point = GameObject.Instantiate(_spawnPointEditorPrefab).GetComponent<Transform>();
            point.SetParent(Context.Map.SpawnPointParent);
            // Unlike the loaded points, this marker is not added to SpawnPoints.
            point.localPosition = Vector3.zero;
        }
    }

    private void InstallDataToMap(Map map, MapData data)
    {
        for (int i = 0; i < data.SpawnPointDatas.Count; i++)
        {
            var point = GameObject.Instantiate(_spawnPointEditorPrefab).GetComponent<Transform>();
            point.SetParent(map.SpawnPointParent);
            // Saved positions are local to SpawnPointParent.
            point.localPosition = data.SpawnPointDatas[i];
            map.SpawnPoints.Add(point);
        }

        for (int i = 0; i < data.LevelComponents.Count; i++)
        {
            HandleComponent(map.CreateLevelComponent(data.LevelComponents[i]));
        }

        map.EndFloor.transform.localPosition = data.EndFloorPosition;
        // The end floor gets its local position first; the setter handle then follows its world
        // position.
        _endfloorSetter.transform.position = map.EndFloor.transform.position;
    }

    private void HandleComponent(GameObject component)
    {
        component.InitStartEdit();
        component.AddComponent<ComponentSetter>();
    }
}
