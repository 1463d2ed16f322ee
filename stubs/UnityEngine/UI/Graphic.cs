// A plain stand-in for the Unity engine: holds values as the engine does, nothing more.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        private Material m_material;

        // With none assigned, reading material gives the default UI material, as in the engine.
        public static Material defaultGraphicMaterial { get; } = new Material { name = "Default UI Material" };
        public Material material { get { return m_material ?? defaultGraphicMaterial; } set { m_material = value; } }
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        private float m_fillAmount = 1f;

        public Sprite sprite { get; set; }
        public Type type { get; set; }
        public bool fillCenter { get; set; } = true;
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
        public float fillAmount { get { return m_fillAmount; } set { m_fillAmount = Mathf.Clamp01(value); } }
        public bool fillClockwise { get; set; } = true;
        public int fillOrigin { get; set; }
        public bool preserveAspect { get; set; }
    }
}
