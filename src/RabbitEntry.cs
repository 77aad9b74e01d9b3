/*
 * One card in the rabbit shop. SetData keeps the given rabbit and fills in its name in the app's
 * language, its icon and its price.
 */
using UnityEngine;
using UnityEngine.UI;

public class RabbitEntry : MonoBehaviour
{
    [SerializeField]
    private Text _name = null;

    [SerializeField]
    private Image _icon = null;

    [SerializeField]
    private Text _priceText = null;

    [SerializeField]
    private GameObject _RMBIcon = null;

    [SerializeField]
    private GameObject _coinIcon = null;

    private RabbitData _data;

    public RabbitData Data
    {
        get
        {
            return _data;
        }
    }

    public void SetData(RabbitData data)
    {
        bool unlocked = PlayerDataStorage.GetRabbitOwn(data.RabbitID);

        _data = data;
        _name.text = data.GetName(App.Instance.Model.Language);
        _icon.sprite = data.Icon;
        _priceText.text = data.Price + "";
        // The price text and its RMB or coin icon show only while the rabbit is not owned. For an
        // owned rabbit all three are hidden.
        _RMBIcon.SetActive(data.PriceType == PriceType.RMB && !unlocked);
        _coinIcon.SetActive(data.PriceType == PriceType.Coin && !unlocked);
        _priceText.gameObject.SetActive(!unlocked);
    }
}
