using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The crosshair: shown or hidden, the part for the weapon's crosshair style shown, its images
/// coloured, and the four cross lines moved apart by the spread.
/// </summary>
public class FPSUI : MonoBehaviour
{
    [Header("Cross Hair References")]
    [SerializeField]
    private GameObject _crossHair;
    [SerializeField]
    private GameObject _cross;
    [SerializeField]
    private GameObject _circle;
    [SerializeField]
    private GameObject _point;
    [SerializeField]
    private Image[] _crossHairImages;

    [Header("Cross Spread")]
    [SerializeField]
    private Transform _top;
    [SerializeField]
    private Transform _bottom;
    [SerializeField]
    private Transform _left;
    [SerializeField]
    private Transform _right;
    [SerializeField]
    private float _spreadScale = 100f;

    public void ShowCrossHair(bool _show)
    {
        _crossHair.SetActive(_show);
    }

    public void SetCrossHairType(CrossHairs _type)
    {
        _cross.SetActive(_type == CrossHairs.Cross);
        _circle.SetActive(_type == CrossHairs.Circle);
        _point.SetActive(_type == CrossHairs.Point);
    }

    public void SetCrossHairColor(Color _color)
    {
        foreach (Image _image in _crossHairImages)
            _image.color = _color;
    }

    /// <summary>
    /// Each line sits _spread × _spreadScale from the centre, e.g. 0.4 × 100 = 40.
    /// </summary>
    public void SetCrossSpread(float _spread)
    {
        float _offset = _spread * _spreadScale;
        _top.localPosition = new Vector3(0f, _offset, 0f);
        _bottom.localPosition = new Vector3(0f, -_offset, 0f);
        _left.localPosition = new Vector3(-_offset, 0f, 0f);
        _right.localPosition = new Vector3(_offset, 0f, 0f);
    }
}
