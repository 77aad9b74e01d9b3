/*
 * A switch in the level. Touching it shows the open look and calls OrganTrigger on every IOrgan
 * component in the current map whose OrganID equals this ID. Enabling it shows the locked look
 * again. ID is saved as its first parameter.
 */
using Garlalor;
using Garlalor.Utils;
using UnityEngine;

public class Organ : LevelComponentBase
{
    [SerializeField]
    public int ID;

    [SerializeField]
    private GameObject _openGameObject;

    [SerializeField]
    private GameObject _lockedGameObject;

    private void OnEnable()
    {
        SetOrganState(false);
    }

    protected override void OnTriggerRabbit(Rabbit rabbit)
    {
        SetOrganState(true);
        TriggerOpen();
    }

    public override LevelComponentData ParseToData()
    {
        var data = base.ParseToData();
        data.Parameters.Add(ID);
        return data;
    }

    public override void WriteDataTo(LevelComponentData data)
    {
        base.WriteDataTo(data);
        // Data without parameters keeps the ID serialized on the prefab.
        if (data.Parameters.Count > 0)
            ID = (int) data.Parameters[0];
    }

    private void TriggerOpen()
    {
        var map = Singleton<SceneElementManager>.Instance.Resolve<InGame>().Model.CurrentMap;
        var levelComponents = map.GetComponentsInChildren<LevelComponentBase>();
        for (var i = 0; i < levelComponents.Length; i++)
        {
            var organUser = levelComponents[i] as IOrgan;
            // Components that are not IOrgan give null, which never equals ID, so they are
            // skipped.
            if (organUser?.OrganID == this.ID)
                organUser.OrganTrigger();
        }
    }

    private void SetOrganState(bool isOpen)
    {
        _openGameObject.SetActive(isOpen);
        _lockedGameObject.SetActive(!isOpen);
    }
}
