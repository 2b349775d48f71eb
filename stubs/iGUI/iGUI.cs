// Stand-in for the iGUI asset: elements are MonoBehaviours in the object tree. setEnabled shows or hides
// an element and calls <variableName>_Enable/_Disable on the scene's iGUICode_* script; a click calls
// <clickHandler>_ClickUp (clickHandler defaults to the variableName), then the element's onClickUp actions
// (an iGUIEnableDisableAction shows or hides its target); text fields, sliders and checkbox groups call
// <variableName>_ValueChange. Positions are stored as given; rect is the same box in pixels, values of 1
// or less being fractions of the parent's box (for x and y, of the room the element leaves in it, so 0.5
// centres it and 1 aligns it right or at the bottom). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace iGUI
{
	public enum iGUILayout { Free, Horizontal, Vertical }

	public class iGUIElement : MonoBehaviour
	{
		string variable;
		Rect box = new Rect(0, 0, 1, 1);
		public Rect rect;
		public bool passive;
		public bool ignoreClicks;
		public string clickHandler;
		public GUIContent label = new GUIContent();
		public GUIStyle style = new GUIStyle();
		public float rotation;
		public float opacity = 1;
		public Vector2 scale = new Vector2(1, 1);
		public int layer;

		public string variableName { get { return variable ?? name; } set { variable = value; } }

		public Rect positionAndSize { get { return box; } set { setPositionAndSize(value); } }

		public void setEnabled(bool value)
		{
			if (enabled == value) return;
			enabled = value;
			Dispatch(variableName + (value ? "_Enable" : "_Disable"));
		}

		/// <summary>Shown: this element and every element above it are enabled.</summary>
		public bool isVisible
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					foreach (iGUIElement e in t.GetComponents<iGUIElement>()) if (!e.enabled) return false;
				return gameObject.activeInHierarchy;
			}
		}

		/// <summary>Takes clicks: shown, and neither it nor an element above it is passive.</summary>
		public bool isClickable
		{
			get
			{
				if (!isVisible || ignoreClicks) return false;
				for (Transform t = transform; t != null; t = t.parent)
					foreach (iGUIElement e in t.GetComponents<iGUIElement>()) if (e.passive) return false;
				return true;
			}
		}

		/// <summary>A click as the user makes it; false when the element takes no click.</summary>
		public bool click()
		{
			if (!isClickable) return false;
			bool handled = Dispatch((clickHandler ?? variableName) + "_ClickUp"), acted = false;
			foreach (iGUIAction a in GetComponents<iGUIAction>()) if (a.evt == "onClickUp") acted |= a.act();
			if (!handled && !acted) Debug.LogError("no handler " + (clickHandler ?? variableName) + "_ClickUp for " + name);
			return true;
		}

		/// <summary>Calls a generated handler with this element as the caller, on the scene's iGUICode_* script.</summary>
		protected bool Dispatch(string handler)
		{
			foreach (GameObject g in Player.AllObjects())
				foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
					if (b.GetType().Name.StartsWith("iGUICode_") && Player.Call(b, handler, this, true)) return true;
			return false;
		}

		public void setPositionAndSize(Rect r)
		{
			box = r;
			Layout();
		}
		public void setX(float v) { box.x = v; Layout(); }
		public void setY(float v) { box.y = v; Layout(); }
		public void setWidth(float v) { box.width = v; Layout(); }
		public void setHeight(float v) { box.height = v; Layout(); }
		public void setPosition(Vector2 p) { box.x = p.x; box.y = p.y; Layout(); }
		public void setScale(Vector2 s) { scale = s; }
		public void setLayer(int l) { layer = l; }
		public void setOpacity(float o) { opacity = o; }
		public void setRotation(float r) { rotation = r; }

		static float Part(float v, float whole) { return Math.Abs(v) <= 1 ? v * whole : v; }

		/// <summary>Recomputes rect from positionAndSize and the parent's rect, then the children's.</summary>
		public void Layout()
		{
			iGUIElement parent = transform.parent == null ? null : transform.parent.GetComponent<iGUIElement>();
			Rect p = parent == null ? new Rect(0, 0, Screen.width, Screen.height) : parent.rect;
			float w = Part(box.width, p.width), h = Part(box.height, p.height);
			rect = new Rect(p.x + Part(box.x, p.width - w), p.y + Part(box.y, p.height - h), w, h);
			for (int i = 0; i < transform.childCount; i++)
				foreach (iGUIElement e in transform.GetChild(i).GetComponents<iGUIElement>()) e.Layout();
		}

		void Awake() { if (rect.width == 0) Layout(); }

		public T addAction<T>(string evt) where T : iGUIAction
		{
			if (audio == null) gameObject.AddComponent(typeof(AudioSource));
			T action = (T)gameObject.AddComponent(typeof(T));
			action.evt = evt;
			return action;
		}

		public void removeAction(iGUIAction action, string evt) { if (action != null) Destroy(action); }
	}

	/// <summary>An action the scene gives an element for one event ("onClickUp"); true when it did something.</summary>
	public class iGUIAction : MonoBehaviour
	{
		public string evt;
		public virtual bool act() { return false; }
	}
	public class iGUIPlaySoundAction : iGUIAction
	{
		public AudioClip clip;
	}
	/// <summary>Shows (enable true) or hides another element, as a scene's button does to open or close a window.</summary>
	public class iGUIEnableDisableAction : iGUIAction
	{
		public iGUIElement target;
		public bool enable = true;
		public override bool act() { target.setEnabled(enable); return true; }
	}

	public class iGUIButton : iGUIElement { }

	public class iGUIImage : iGUIElement
	{
		public Texture image;
	}

	public class iGUILabel : iGUIElement
	{
		public Color labelColor = Color.white;

		/// <summary>Shrinks the height to the text: one 20-pixel line for every 8 pixels of width per character.</summary>
		public void collapseHeight()
		{
			int lines = Math.Max(1, (int)Math.Ceiling((label.text ?? "").Length * 8f / Math.Max(rect.width, 1)));
			rect.height = lines * 20;
		}
	}

	public class iGUITextfield : iGUIElement
	{
		public string value = "";
		public void setValue(string v) { value = v; }
		public void type(string text) { value = text; Dispatch(variableName + "_ValueChange"); }
	}

	public class iGUIIntHorizontalSlider : iGUIElement
	{
		public int value, min, max = 100, allowedMax = 100;
		public GUIStyle sliderStyle = new GUIStyle(), thumbStyle = new GUIStyle();
		public void refreshRect() { Layout(); }
		public void slide(int v) { value = Math.Max(min, Math.Min(v, allowedMax)); Dispatch(variableName + "_ValueChange"); }
	}

	public class iGUICheckboxGroup : iGUIElement
	{
		public bool[] values = new bool[4];
		public int selectedIndex;
		public void check(int index)
		{
			selectedIndex = index;
			for (int i = 0; i < values.Length; i++) values[i] = i == index;
			Dispatch(variableName + "_ValueChange");
		}
	}

	public class iGUIContainer : iGUIElement
	{
		public iGUILayout layout;

		public iGUIElement addElement(string typeName)
		{
			GameObject g = new GameObject(typeName + transform.childCount);
			g.transform.parent = transform;
			iGUIElement e = (iGUIElement)g.AddComponent(Type.GetType("iGUI." + typeName));
			if (layout == iGUILayout.Horizontal) e.setPositionAndSize(new Rect(rect.width * (transform.childCount - 1) / 10f, 0, rect.width / 10f, rect.height));
			return e;
		}

		public void removeAll()
		{
			for (int i = transform.childCount - 1; i >= 0; i--) Destroy(transform.GetChild(i).gameObject);
		}
	}

	public class iGUIPanel : iGUIContainer { }
	public class iGUISlidePanel : iGUIContainer { }
	public class iGUIRoot : iGUIContainer { }

	public class iGUIScrollView : iGUIElement
	{
		public float areaHeight = 1;
		public Vector2 scrollPosition;
		public bool isLocked;
		public void setAreaHeight(float h) { areaHeight = h; }
		public void setScrollPosition(Vector2 p) { scrollPosition = p; }
	}
}
