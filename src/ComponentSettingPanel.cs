/*
 * A context panel for one placed level component. OpenPanel stores the target, then at the end of
 * the frame shows the panel at the target's screen position and loads the sliders from its sprite
 * size and z rotation. Sliders write length, width and angle back to the target. Buttons mirror
 * it, copy it, fit it or delete it; copy, fit and delete also close the panel. Listeners are added
 * in OnEnable and cleared in OnDisable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ComponentSettingPanel : ElementUI<LevelFactory>
{
    [SerializeField]
    private RectTransform _contextPanel;

    [SerializeField]
    private Button _btnDelete;

    [SerializeField]
    private Slider _sliderLength;

    [SerializeField]
    private Slider _sliderWidth;

    [SerializeField]
    private Slider _sliderAngle;

    [SerializeField]
    private Button _revertLeftRight;

    [SerializeField]
    private Button _revertUpDown;

    [SerializeField]
    private RectTransform _canvas;

    [SerializeField]
    private Button _btnExitPanel;

    [SerializeField]
    private Button _btnCopyComponent;

    [SerializeField]
    private Button _btnFitComponent;

    /// <summary>
    /// Set by OpenPanel and read by every handler below.
    /// </summary>
    private ComponentSetter _target;

    protected override void OnInit()
    {
        // Stays hidden until OpenPanel runs.
        _contextPanel.gameObject.SetActive(false);
    }

    public void OpenPanel(ComponentSetter target)
    {
        this._target = target;
        StartCoroutine(DelayOpen());
    }

    private IEnumerator DelayOpen()
    {
        // Showing the panel waits until the end of the current frame.
        yield return Yielders.EndOfFrame;
        _contextPanel.gameObject.SetActive(true);
        UpdatePanel();
        Refresh();
    }

    private void UpdatePanel()
    {
        // The target's world position goes through the editor camera to screen pixels, then into
        // the canvas rect's local space. A null camera is the form used for screen-space overlay
        // canvases.
        var pos = (Vector2)Context.Camera.ThisCamera.WorldToScreenPoint(_target.transform.position);

        Vector2 uiPos;
        // If the point cannot be mapped, the panel keeps its previous position.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(_canvas, pos, null, out uiPos))
        {
            _contextPanel.anchoredPosition = uiPos;
        }
    }

    private void OnEnable()
    {
        _btnExitPanel.onClick.AddListener(ClosePanel);
        _btnDelete.onClick.AddListener(DeleteCurrent);
        _sliderLength.onValueChanged.AddListener(ChangeEditLength);
        _sliderWidth.onValueChanged.AddListener(ChangeEditWidth);
        // Fires on every value change, not only when dragging ends.
        _sliderAngle.onValueChanged.AddListener(EndEditAngle);
        _revertLeftRight.onClick.AddListener(RevertLeftRight);
        _revertUpDown.onClick.AddListener(RevertUpDown);
        _btnCopyComponent.onClick.AddListener(CopyComponent);
        _btnFitComponent.onClick.AddListener(FitComponent);
    }

    private void OnDisable()
    {
        // RemoveAllListeners clears every listener added from code, including any added somewhere
        // else.
        _btnExitPanel.onClick.RemoveAllListeners();
        _btnDelete.onClick.RemoveAllListeners();
        _sliderLength.onValueChanged.RemoveAllListeners();
        _sliderWidth.onValueChanged.RemoveAllListeners();
        _sliderAngle.onValueChanged.RemoveAllListeners();
        _revertLeftRight.onClick.RemoveAllListeners();
        _revertUpDown.onClick.RemoveAllListeners();
        _btnCopyComponent.onClick.RemoveAllListeners();
        _btnFitComponent.onClick.RemoveAllListeners();
    }

    private void Refresh()
    {
        // Setting a slider value fires onValueChanged, which writes the value back to the sprite.
        // A size outside a slider's range is clamped by the slider, and the clamped value is what
        // gets written.
        var sprite = _target.GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            var size = sprite.size;
            _sliderLength.value = size.x;
            _sliderWidth.value = size.y;
        }

        // Unity reports z in the 0 to 360 range, so a rotation of -90 degrees loads as 270.
        _sliderAngle.value = _target.transform.localEulerAngles.z;
    }

    private void FitComponent()
    {
        var controller = _target.GetComponent<LevelComponentBase>();
        if (controller != null)
        {
            // A target without a LevelComponentBase is not fitted, but the panel still closes.
            controller.Fit();
        }

        ClosePanel();
    }

    private void CopyComponent()
    {
        // Instantiate clones every component, including the ComponentSetter, so the copy can be
        // edited the same way.
        GameObject copyComponent = GameObject.Instantiate(_target.gameObject);
        copyComponent.transform.SetParent(_target.transform.parent);
        // Subtracting Vector3.down moves the copy up by one world unit, so it does not sit exactly
        // on the original.
        copyComponent.transform.position-= Vector3.down;
        ClosePanel();
    }

    private void RevertLeftRight()
    {
        var localScale = _target.transform.localScale;
        // Negating x scale mirrors the object left to right. A second press restores it.
        localScale = new Vector3(-localScale.x, localScale.y, localScale.z);
        _target.transform.localScale = localScale;
    }

    private void RevertUpDown()
    {
        var localScale = _target.transform.localScale;
        localScale = new Vector3(localScale.x, -localScale.y, localScale.z);
        _target.transform.localScale = localScale;
    }

    private void DeleteCurrent()
    {
        // After deletion, _target still refers to the destroyed object until the next OpenPanel.
        _target.gameObject.DestoryBaseRunTime();
        ClosePanel();
    }

    private void ClosePanel()
    {
        _contextPanel.gameObject.SetActive(false);
    }

    private void ChangeEditLength(float length)
    {
        float sourceLength = length;
        var sprite = _target.GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            // Only x changes, and the current height is kept. SpriteRenderer.size affects drawing
            // only in sliced or tiled draw mode.
            sprite.size = new Vector2(sourceLength,sprite.size.y);
        }
    }

    private void ChangeEditWidth(float width)
    {
        float sourceWidth = width;
        var sprite = _target.GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            // Only y changes, and the current length is kept.
            sprite.size = new Vector2(sprite.size.x, sourceWidth);
        }
    }

    private void EndEditAngle(float angle)
    {
        // x and y rotation are set to zero, so any tilt about those axes is dropped.
        _target.transform.localEulerAngles = new Vector3(0,0,angle);
    }
}
