// Stand-in for the Unity engine: the components, materials and collision the game's scripts use,
// with a camera that looks straight down on the XZ plane.

namespace UnityEngine
{
    /// <summary>
    /// Draws its object with a material.
    /// </summary>
    public class Renderer : Component
    {
        public Material material;
        public bool enabled = true;
    }

    /// <summary>
    /// A named look with a colour.
    /// </summary>
    public class Material : Object
    {
        public Color color;
    }

    /// <summary>
    /// Red, green, blue and alpha, each 0 to 1.
    /// </summary>
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float _r, float _g, float _b, float _a)
        {
            r = _r;
            g = _g;
            b = _b;
            a = _a;
        }
    }

    /// <summary>
    /// Text shown in the world.
    /// </summary>
    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    /// <summary>
    /// Makes its object touchable.
    /// </summary>
    public class Collider : Component
    {
    }

    /// <summary>
    /// What a touch hands on: the other object and its collider.
    /// </summary>
    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    /// <summary>
    /// Which motions the physics holds back.
    /// </summary>
    public enum RigidbodyConstraints
    {
        None
    }

    /// <summary>
    /// The physics body of its object; its position is its transform's.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public RigidbodyConstraints constraints;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void MovePosition(Vector3 _vecPosition)
        {
            position = _vecPosition;
        }
    }

    /// <summary>
    /// An orthographic camera looking straight down: screen x is world x, screen y is world z,
    /// both centred on the camera, and screen z is the distance below it.
    /// </summary>
    public class Camera : Component
    {
        public float orthographicSize;

        /// <summary>
        /// The scene's camera on the object tagged "MainCamera".
        /// </summary>
        static public Camera main
        {
            get
            {
                GameObject goCamera = GameObject.lstScene.Find(_go => _go.tag == "MainCamera");
                return goCamera == null ? null : goCamera.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 _vecScreen)
        {
            Vector3 vecView = new Vector3(_vecScreen.x / Screen.width, _vecScreen.y / Screen.height, _vecScreen.z);
            Vector3 vecCamera = transform.position;
            return new Vector3(vecCamera.x + (vecView.x - 0.5f) * ViewHeight() * Screen.width / Screen.height,
                               vecCamera.y - vecView.z,
                               vecCamera.z + (vecView.y - 0.5f) * ViewHeight());
        }

        public Vector3 WorldToViewportPoint(Vector3 _vecWorld)
        {
            Vector3 vecCamera = transform.position;
            return new Vector3((_vecWorld.x - vecCamera.x) / (ViewHeight() * Screen.width / Screen.height) + 0.5f,
                               (_vecWorld.z - vecCamera.z) / ViewHeight() + 0.5f,
                               vecCamera.y - _vecWorld.y);
        }

        private float ViewHeight()
        {
            return 2f * orthographicSize;
        }
    }
}
