// Stand-in for Unity's event system: whether the pointer is over a UI element is what the host sets (Engine.PointerOverUI).
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; } = new EventSystem();
        public bool IsPointerOverGameObject() { return Engine.PointerOverUI; }
        public bool IsPointerOverGameObject(int pointerId) { return Engine.PointerOverUI; }
    }
}
