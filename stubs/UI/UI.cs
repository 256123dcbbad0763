// Stand-in for the engine's UnityEngine.UI (Graphic, Image, Text, Selectable, Button, Slider, InputField); not the engine's code.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] private Color m_Color = Color.white;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
	}

	public class Image : Graphic
	{
	}

	public class Text : Graphic
	{
		[SerializeField] private string m_Text = string.Empty;

		/// <summary>
		/// A null value is stored as null here, while Unity's Text turns null into an empty string.
		/// </summary>
		public virtual string text { get { return m_Text; } set { m_Text = value; } }
	}

	public class Selectable : UIBehaviour
	{
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		private ButtonClickedEvent m_OnClick;

		public ButtonClickedEvent onClick
		{
			get { return m_OnClick ?? (m_OnClick = new ButtonClickedEvent()); }
		}
	}

	public class InputField : Selectable
	{
		[SerializeField] private string m_Text = string.Empty;

		/// <summary>
		/// Setting text raises no change event here; Unity's InputField invokes onValueChanged.
		/// </summary>
		public string text { get { return m_Text; } set { m_Text = value; } }
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float>
		{
		}

		[SerializeField] private float m_MinValue;
		[SerializeField] private float m_MaxValue = 1f;
		[SerializeField] private float m_Value;
		private SliderEvent m_OnValueChanged;

		public SliderEvent onValueChanged
		{
			get { return m_OnValueChanged ?? (m_OnValueChanged = new SliderEvent()); }
		}

		public float minValue
		{
			get { return m_MinValue; }
			set { if (m_MinValue != value) { m_MinValue = value; Set(m_Value); } }
		}

		public float maxValue
		{
			get { return m_MaxValue; }
			set { if (m_MaxValue != value) { m_MaxValue = value; Set(m_Value); } }
		}

		public float value
		{
			get { return m_Value; }
			set { Set(value); }
		}

		private void Set(float input)
		{
			float clamped = input < m_MinValue ? m_MinValue : input > m_MaxValue ? m_MaxValue : input;
			if (m_Value == clamped)
				return;
			m_Value = clamped;
			onValueChanged.Invoke(clamped);
		}
	}
}
