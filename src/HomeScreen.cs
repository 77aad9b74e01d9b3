/*
 * Home screen view of Home that wires its buttons only while enabled. Start game fades to the
 * level panel through a transition, the shop button swaps to the purchase panel, and the language
 * buttons change the model's language. While enabled it also listens for language changes and
 * refreshes on enable, so that only the button for the other language is interactable. Enable and
 * disable report the start and end of the home screen stage to the app logger.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeScreen: ElementUI<Home>
{
    [SerializeField] private Button _btnLanguageCH;
    [SerializeField] private Button _btnLanguageEN;
    [SerializeField] private Button _btnStartGame = null;
    [SerializeField] private Button _btnEnterMapFactory = null;
    [SerializeField] private Button _btnShop = null;

    private void OnEnable()
    {
        _btnStartGame.onClick.AddListener(OpenLevelSelectPanel);
        _btnEnterMapFactory.onClick.AddListener(EnterMapFactory);
        _btnLanguageCH.onClick.AddListener(ChangeLanguageCH);
        _btnLanguageEN.onClick.AddListener(ChangeLanguageEN);
        _btnShop.onClick.AddListener(OpenShopPanel);

        Obberel.AppLogger.onSubStart(AppLoggerConst.Stage.HomeScreen);
        App.Instance.Model.OnLanguageChange += LanguageChange;
        Refresh();
    }

    private void OnDisable()
    {
        // Each listener added in OnEnable is removed here, so enabling the view again does not
        // stack duplicate handlers.
        _btnStartGame.onClick.RemoveListener(OpenLevelSelectPanel);
        _btnEnterMapFactory.onClick.RemoveListener(EnterMapFactory);
        _btnLanguageCH.onClick.RemoveListener(ChangeLanguageCH);
        _btnLanguageEN.onClick.RemoveListener(ChangeLanguageEN);
        _btnShop.onClick.RemoveListener(OpenShopPanel);

        Obberel.AppLogger.onSubEnd(AppLoggerConst.Stage.HomeScreen);
        App.Instance.Model.OnLanguageChange -= LanguageChange;
    }

    private void LanguageChange(LanguageType type)
    {
        // Example: with English active, only the Chinese button is interactable. A language other
        // than English or Chinese disables both.
        _btnLanguageCH.interactable = type == LanguageType.English;
        _btnLanguageEN.interactable = type == LanguageType.Chinese;
    }

    private void Refresh()
    {
        LanguageChange(App.Instance.Model.Language);
    }

    private void ChangeLanguageEN()
    {
        App.Instance.Model.ChangeLanguage(LanguageType.English);
    }

    private void ChangeLanguageCH()
    {
        App.Instance.Model.ChangeLanguage(LanguageType.Chinese);
    }

    private void OpenShopPanel() {
        Deactivate();
        Context.GetView<PurchasePanel>().Activate();
    }

    private void EnterMapFactory() {
        App.Instance.EnterMapFactory();
    }

    private void OpenLevelSelectPanel()
    {
        TransitionManager.Instance.Transition(0.5f,()=>{

          Deactivate();
        Context.GetView<RabbitLevelPanel>().Activate();
         },0.5f,null);
    }
}
