// Stand-in for UnityEngine.EventSystems (only imported by the HUD; no input events here).
namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}
