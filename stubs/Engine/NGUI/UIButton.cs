// Stand-in for NGUI 2.x UIButton, UIButtonMessage and UICheckbox (NGUI).
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
	public Color disabledColor = Color.white;
	bool mIsEnabled = true;

	/// <summary>A disabled button ignores taps (UICamera.Tap).</summary>
	public bool isEnabled { get { return mIsEnabled; } set { mIsEnabled = value; } }
}

/// <summary>On a click sends functionName to target (or to its own object), with functionParam when one is set
/// (local NGUI change; the text is turned into the receiving method's parameter type).</summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public string functionParam;

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject go = target != null ? target : gameObject;
		bool hasParam = !string.IsNullOrEmpty(functionParam);
		EngineHost.SendButtonMessage(go, functionName, hasParam ? functionParam : null, hasParam);
	}
}

/// <summary>A toggle; with radioButtonRoot set, checking one unchecks the others under that root.
/// Each change sends functionName(isChecked) to eventReceiver (default: its own object).</summary>
public class UICheckbox : MonoBehaviour
{
	public bool startsChecked = true;
	public Transform radioButtonRoot;
	public bool optionCanBeNone;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	bool m_Checked = true;
	bool mStarted;

	public bool isChecked
	{
		get { return m_Checked; }
		set { if (radioButtonRoot == null || value || optionCanBeNone || !mStarted) Set(value); }
	}

	void Start()
	{
		if (eventReceiver == null) eventReceiver = gameObject;
		m_Checked = !startsChecked;
		mStarted = true;
		Set(startsChecked);
	}

	void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}

	void Set(bool state)
	{
		if (!mStarted)
		{
			m_Checked = state;
			startsChecked = state;
			return;
		}
		if (m_Checked == state) return;
		if (radioButtonRoot != null && state)
		{
			foreach (UICheckbox cb in EngineHost.ExistingInChildren<UICheckbox>(radioButtonRoot))
				if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
		}
		m_Checked = state;
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			EngineHost.SendMessageOptional(eventReceiver, functionName, m_Checked);
	}
}
