// Stands in for the Unity engine (not rebuilt here): screen points on a screen-space canvas.
namespace UnityEngine
{
    /// <summary>
    /// For a screen-space canvas: world positions are screen pixels, so the camera is not used.
    /// </summary>
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Transform.Rotate((Vector3)screenPoint - rect.position, -rect.eulerAngles.z);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 p;
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out p);
            return rect.rect.Contains(p);
        }
    }
}
