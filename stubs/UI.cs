// Stand-in for Unity's UI, EventSystems and TextMeshPro types (not Unity itself), only as far as the
// scripts in src/ and the example use them.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(0.196f, 0.196f, 0.196f, 1f);
    }

    public class Image : Component
    {
        public Sprite sprite;
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0f, 1f); }
    }

    public class Scrollbar : Component
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace TMPro
{
    public class TMP_Text : Component
    {
        public string text = "";
    }
}
