/*
 * Drives the end-of-level stage: a set of carrot rigid bodies whose physics is switched on per
 * carrot, plus an animator parameter chosen by level. Awake records each carrot's starting
 * position. Every enable moves the carrots back there, turns off their simulation and gives each a
 * random spin. PlayStageAnim then simulates the carrots flagged true so they fall, and sets
 * ActionInt from EndAnimComfig.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public class EndGameStage : MonoBehaviour, IObjectInspectable
{
    [SerializeField]
    private List<Rigidbody2D> _listCarrot;

    [SerializeField]
    private Animator _groupAnimator;

    public void PlayStageAnim(List<bool> carrotEnableList, int levelNumber)
    {
        DropDownCarrot(carrotEnableList);
        AnimatorHelper.SetParameter(_groupAnimator, "ActionInt",
            ScriptableSingleton<EndAnimComfig>.Instance.GetParameter(levelNumber));
    }
    
    #region Button
    [MakeButton]
    private void DropDownCarrot(List<bool> carrotEnableList)
    {
        // carrotEnableList needs at least as many entries as _listCarrot, because entry i controls
        // carrot i.
        for (int i = 0; i < _listCarrot.Count; i++)
        {
            _listCarrot[i].simulated = carrotEnableList[i];
        }
    }
    #endregion

    private List<Vector3> _carrotOrigins;

    private void OnEnable()
    {
        Reset();
    }

    private void Reset()
    {
        for (int i = 0; i < _listCarrot.Count; i++)
        {
            _listCarrot[i].simulated = false;
            _listCarrot[i].transform.position = _carrotOrigins[i];
            _listCarrot[i].transform.eulerAngles = new Vector3(0, 0, Random.Range(0, 360f));
        }
    }

    private void Awake()
    {
        // Awake runs before the first OnEnable, so the origins are ready when Reset first reads
        // them.
        _carrotOrigins = new List<Vector3>();
        for (int i = 0; i < _listCarrot.Count; i++)
        {
            _carrotOrigins.Add(_listCarrot[i].position);
        }
    }
}
