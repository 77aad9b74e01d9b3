/*
 * Home scene element that registers its three child views and two states. It starts in Enable and
 * switches to Disable when a level starts, through ChangeIntoGame, or when it is destroyed.
 */
using Garlalor;
using UnityEngine;

public class Home : GenericSceneElement<Home, HomeState>
{
    protected override void OnInit(object data)
    {
        // Passing true to GetComponentInChildren also finds inactive children, so views hidden in
        // the scene still register.
        Views.Add(GetComponentInChildren<HomeScreen>(true));
        Views.Add(GetComponentInChildren<RabbitLevelPanel>(true));
        Views.Add(GetComponentInChildren<PurchasePanel>(true));
        AddState(new HomeDisableState(), HomeState.Disable);
        AddState(new HomeEnableState(), HomeState.Enable);

        this.AddStateTransition<HomeDisableState, HomeEnableState>();
        this.AddStateTransition<HomeEnableState, HomeDisableState>();
    }

    public void ChangeIntoGame() {
        StateModel.CurrentState = HomeState.Disable;
    }

    void Start()
    {
        StateModel.CurrentState = HomeState.Enable;
    }

    void OnDestroy()
    {
        if (StateModel != null)
        {
            StateModel.CurrentState = HomeState.Disable;
        }
    }
}
