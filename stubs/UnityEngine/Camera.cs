// Stand-in for Unity's UnityEngine.Camera (the engine is not rebuilt): an orthographic camera that
// maps screen pixels (Screen.width/height, its viewport rect) to world points and back.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        [SerializeField] private float m_OrthographicSize = 5f;
        [SerializeField] private Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

        // The first enabled camera on an active live object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.LiveObjects)
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }

        public Rect rect { get => m_Rect; set => m_Rect = value; }

        public float pixelWidth => m_Rect.width * Screen.width;
        public float pixelHeight => m_Rect.height * Screen.height;

        public float aspect => pixelHeight > 0f ? pixelWidth / pixelHeight : 1f;

        // position.z is the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float vx = (position.x - m_Rect.x * Screen.width) / pixelWidth;
            float vy = (position.y - m_Rect.y * Screen.height) / pixelHeight;
            var local = new Vector3((vx * 2f - 1f) * m_OrthographicSize * aspect, (vy * 2f - 1f) * m_OrthographicSize, position.z);
            return transform.position + transform.rotation * local;
        }
    }
}
