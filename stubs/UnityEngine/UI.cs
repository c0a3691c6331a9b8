// Stand-in for the engine's UI components: they hold text, colour, sprite, interactable and scroll values; nothing is
// drawn. Buttons are pressed by the host calling the game's public handler, as a click would.
namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] Color m_Color = Color.white;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
	}

	public class Image : MaskableGraphic
	{
		[SerializeField] Sprite m_Sprite;
		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
	}

	public class Selectable : UIBehaviour
	{
		[SerializeField] bool m_Interactable = true;
		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
	}

	public class Button : Selectable { }

	public class Scrollbar : Selectable
	{
		[SerializeField] float m_Value;
		internal System.Action<float> changed;

		public float value
		{
			get { return m_Value; }
			set
			{
				float v = Mathf.Clamp(value, 0f, 1f);
				if (v != m_Value)
				{
					m_Value = v;
					changed?.Invoke(v);
				}
			}
		}
	}

	/// <summary>Moving its horizontal scrollbar scrolls it: onValueChanged (wired by the scene) gets the position.</summary>
	public class ScrollRect : UIBehaviour
	{
		[SerializeField] Scrollbar m_HorizontalScrollbar;
		public System.Action<Vector2> onValueChanged;

		public Scrollbar horizontalScrollbar
		{
			get { return m_HorizontalScrollbar; }
			set
			{
				m_HorizontalScrollbar = value;
				value.changed = v => onValueChanged?.Invoke(new Vector2(v, 0f));
			}
		}
	}
}
