using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On the colour picker's saturation/value square: a click sets saturation from left to right and
/// value from bottom to top, each 0 to 1 across the square.
/// </summary>
public class satValClick : MonoBehaviour, IPointerClickHandler
{
    public colorPicker picker;

    public void OnPointerClick(PointerEventData eventData)
    {
        RectTransform square = (RectTransform)transform;
        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(square, eventData.position, null, out localPoint);

        picker.SetSV((localPoint.x - square.rect.x) / square.rect.width, (localPoint.y - square.rect.y) / square.rect.height);
    }
}
