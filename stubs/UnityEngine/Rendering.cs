// Stand-in for Unity's renderers, materials, sprites, textures and particle systems (the engine is not
// rebuilt): nothing is drawn; they keep the state the game sets so the host can show it (a particle
// system keeps none: Play and Stop do nothing).
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public sealed class Texture2D : Texture
    {
    }

    // A blank placeholder: the art is not rebuilt, a sprite is only a named asset.
    public sealed class Sprite : Object
    {
    }

    public class Material : Object
    {
        [SerializeField] private Color m_Color = Color.white;

        public Color color { get => m_Color; set => m_Color = value; }
    }

    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private string m_SortingLayerName = "Default";
        [SerializeField] private int m_SortingOrder;
        [SerializeField] private Material m_Material;

        // Unlike a Behaviour, a renderer's enabled sends no OnEnable/OnDisable.
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public string sortingLayerName { get => m_SortingLayerName; set => m_SortingLayerName = value; }
        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }

        // Unity gives each renderer its own material instance on first access.
        public Material material
        {
            get => m_Material ??= new Material();
            set => m_Material = value;
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Color m_Color = Color.white;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
    }

    public sealed class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
    }
}
