/*
 * Shows an integer with one Image per digit, most significant digit first, and hides leading
 * zeros. SetTest is exposed as an inspector button that renders the serialized test number.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

public class NumberSetter : MonoBehaviour, IObjectInspectable
{
    [SerializeField] private int _setNumber;
    [SerializeField] private List<Image> _digits;
    [SerializeField] private List<Sprite> _digitSprites;

    [MakeButton]
    public void SetTest()
    {
      Set(_setNumber);
    }

    public void Set(int number)
    {
        bool hasSet = false;
        for (int i = _digits.Count - 1; i >= 0; i--)
        {
            int currentIndex = _digits.Count - 1 - i;
            // Example with three digits and the number 42: i=2 gives 0 and stays hidden, i=1 gives
            // 4, and i=0 gives 2. A number of zero hides every digit.
            int num = number / (Mathf.RoundToInt(Mathf.Pow(10, i))) % 10;
            if (!hasSet && num != 0)
            {
                hasSet = true;
            }

            _digits[currentIndex].gameObject.SetActive(hasSet);
            if (hasSet)
            {
                _digits[currentIndex].sprite = _digitSprites[num];
            }
        }
    }
}
