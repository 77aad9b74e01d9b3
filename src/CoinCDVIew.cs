/*
 * Keeps an Image's fill amount at one minus the coin cooldown percentage. It sets the value on
 * enable and again every thirtieth frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class CoinCDVIew : MonoBehaviour
{
    [SerializeField]
    private Image _target;
    private void OnEnable()
    {
        _target.fillAmount = 1 - LevelCoinManager.Instance.CDPercent;
    }
    private void Update()
    {
        if (Time.frameCount % 30 == 0)
        {
            _target.fillAmount = 1 - LevelCoinManager.Instance.CDPercent;
        }
    }
}
