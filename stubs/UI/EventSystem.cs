// Stand-in for the engine's UnityEngine.EventSystems (EventSystem); not the engine's code.
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}

	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }

		private GameObject selected;

		public GameObject currentSelectedGameObject { get { return selected; } }

		/// <summary>
		/// Only stores it; Unity also fires selection events.
		/// </summary>
		public void SetSelectedGameObject(GameObject selected)
		{
			this.selected = selected;
		}

		void OnEnable()
		{
			current = this;
		}

		void OnDisable()
		{
			if (current == this)
				current = null;
		}
	}
}
