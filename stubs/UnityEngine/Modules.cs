// Stand-in for the Unity engine's navigation, UI, event and scene modules: only what the
// project's scripts call. Agents walk straight to their destination; UI elements hold their values.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3 destination;
        bool hasDestination;
        public bool isStopped;
        public float speed = 3.5f;
        public float acceleration = 8f;
        public float stoppingDistance;
        public bool isOnNavMesh { get { return enabled && gameObject.activeInHierarchy; } }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        /// <summary>Straight toward the destination at speed, facing where it goes, within stoppingDistance.</summary>
        internal void Step()
        {
            if (!enabled || !hasDestination || isStopped) return;
            Vector3 way = destination - transform.position;
            float left = way.magnitude - stoppingDistance;
            if (left <= 0) return;
            var flat = new Vector3(way.x, 0, way.z);
            if (flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat, Vector3.up);
            transform.position += way.normalized * System.Math.Min(speed * Time.deltaTime, left);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text { get; set; } = ""; }
    public class Image : Behaviour { public float fillAmount { get; set; } = 1f; }
    public class Slider : Behaviour
    {
        float current;
        public float minValue;
        public float maxValue = 1f;
        /// <summary>Kept within minValue and maxValue.</summary>
        public float value { get { return current; } set { current = System.Math.Max(minValue, System.Math.Min(maxValue, value)); } }
    }
    public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public class EventTrigger : MonoBehaviour
    {
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name { get; internal set; } }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame: every object goes and the scene's builder runs.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName, null); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation();
            Engine.RequestLoad(sceneName, operation);
            return operation;
        }

        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
