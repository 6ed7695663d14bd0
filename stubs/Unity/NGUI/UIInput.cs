// Stand-in for NGUI's UIInput: an input field; keeps its value (shown in its label, or the default text when empty)
// and runs onChange when the value changes and onSubmit on Submit, with UIInput.current set.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public enum InputType
	{
		Standard,
		AutoCorrect,
		Password
	}

	public enum Validation
	{
		None,
		Integer,
		Float,
		Alphanumeric,
		Username,
		Name,
		Filename
	}

	public enum KeyboardType
	{
		Default,
		ASCIICapable,
		NumbersAndPunctuation,
		URL,
		NumberPad,
		PhonePad,
		NamePhonePad,
		EmailAddress
	}

	public enum OnReturnKey
	{
		Default,
		Submit,
		NewLine
	}

	public delegate char OnValidate(string text, int charIndex, char addedChar);

	public static UIInput current;
	public static UIInput selection;

	public UILabel label;
	public InputType inputType = InputType.Standard;
	public OnReturnKey onReturnKey = OnReturnKey.Default;
	public KeyboardType keyboardType = KeyboardType.Default;
	public bool hideInput;
	public bool selectAllTextOnFocus = true;
	public Validation validation = Validation.None;
	public int characterLimit;
	public string savedAs;
	public Color activeTextColor = Color.white;
	public Color caretColor = new Color(1f, 1f, 1f, 0.8f);
	public Color selectionColor = new Color(1f, 0.87f, 0.55f, 0.5f);
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public OnValidate onValidate;

	[SerializeField] protected string mValue;
	[System.NonSerialized] protected string mDefaultText = "";
	[System.NonSerialized] protected bool mDoInit = true;

	public string defaultText
	{
		get
		{
			if (mDoInit) Init();
			return mDefaultText;
		}
		set
		{
			if (mDoInit) Init();
			mDefaultText = value;
			UpdateLabel();
		}
	}

	public string value
	{
		get
		{
			if (mDoInit) Init();
			return mValue ?? "";
		}
		set { Set(value, true); }
	}

	[System.Obsolete("Use UIInput.value instead")]
	public string text
	{
		get { return value; }
		set { this.value = value; }
	}

	public bool isSelected
	{
		get { return selection == this; }
		set
		{
			if (!value) { if (selection == this) selection = null; }
			else selection = this;
		}
	}

	public bool isEmpty { get { return string.IsNullOrEmpty(mValue); } }

	protected void Init()
	{
		if (!mDoInit || label == null) return;
		mDoInit = false;
		mDefaultText = label.text;
		if (mValue == null) mValue = "";
		UpdateLabel();
	}

	void Start()
	{
		if (mDoInit) Init();
	}

	public void Set(string value, bool notify)
	{
		if (mDoInit) Init();
		if (value == null) value = "";
		// Only characterLimit trims the value here; validation and onValidate are never applied,
		// whereas NGUI's Set passes the value through its validation first.
		if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
		if (value == mValue) return;
		mValue = value;
		UpdateLabel();
		if (notify) ExecuteOnChange();
	}

	protected void ExecuteOnChange()
	{
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = null; }
	}

	public void Submit()
	{
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(onSubmit); }
		finally { current = null; }
	}

	public void RemoveFocus() { isSelected = false; }
	/// <summary>
	/// Both are empty here, so savedAs has no effect; NGUI's versions store the value in
	/// PlayerPrefs under the savedAs key and read it back.
	/// </summary>
	public void SaveValue() { }
	public void LoadValue() { }

	public void UpdateLabel()
	{
		if (label == null) return;
		if (string.IsNullOrEmpty(mValue)) label.text = mDefaultText;
		else if (inputType == InputType.Password) label.text = new string('*', mValue.Length);
		else label.text = mValue;
	}
}
