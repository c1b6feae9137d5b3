// Stand-in for Unity's event system (UnityEngine.EventSystems): the pointer-down handler a button script implements.
namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}
}
