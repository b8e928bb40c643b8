/*
 * A Unity UI component that turns a Button into a tap target for an on-screen numeric keyboard.
 * Clicking it passes the field to KeyboardManager.keyboardManager.SetCurrentInput. The field shows
 * its text in a child Text label, with an optional placeholder object and a caret Image whose
 * blinking DOTween drives. Most settings have a property and a Get/Set pair that write the same
 * serialized field; colour setters push a new ColorBlock onto the Button, and caret size setters
 * recompute the caret's anchors and offsets. In OnEnable, RefreshTargetVisibility uses the static
 * isEnabled flag and the content type to decide whether this object or a sibling under the same
 * parent is active.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class KeyboardInputField : MonoBehaviour
{
	/// <summary>
	/// Has no initializer, so it stays 0 until UpdateScaleFactors or RecalculateScaleFactors
	/// computes it from the screen aspect ratio.
	/// </summary>
	public static float widthScale;

	/// <summary>
	/// Shared by every instance. When true, RefreshTargetVisibility activates non-Standard fields
	/// and deactivates their sibling; when false it does the reverse.
	/// </summary>
	public static bool isEnabled = false;

	public static KeyboardInputField.ScaleMode scaleMode = KeyboardInputField.ScaleMode.MatchWithWidth;

	/// <summary>
	/// The scale-factor methods may lower this to 0.35 on wider screens. Nothing here raises it
	/// back, so later calls on taller screens keep 0.35.
	/// </summary>
	public static float heightScale = 0.48f;

	public static float animationTime = 0.3f;

	public static int historyRecords = 10;

	public static float shakeTimeWhenError = 0.5f;

	public static float shakeStrengthWhenError = 10f;

	public static bool isAutoNavigate = true;

	public static int Decimal = 5;

	[SerializeField]
	private GameObject m_placeholder;

	[SerializeField]
	private GameObject m_horizontalNavigation;

	[SerializeField]
	private bool m_isHideMobileInput;

	[SerializeField]
	private bool m_isHideMobileInputLb;

	[SerializeField]
	private bool m_isHideCopyComponent;

	/// <summary>
	/// Backing text. Only SetText and the Text setter copy it to the label, so writing this field
	/// directly leaves the label stale.
	/// </summary>
	[SerializeField]
	private string m_Text = "";

	[SerializeField]
	private KeyboardInputField.ContentType m_contentType = KeyboardInputField.ContentType.DecimalNumber;

	[SerializeField]
	private int m_decimalPlace = 3;

	[SerializeField]
	private Color m_normalColor = Color.white;

	[SerializeField]
	private Color m_highlightedColor = Color.white;

	[SerializeField]
	private Color m_pressedColor = Color.white;

	[SerializeField]
	private Color m_disabledColor = Color.white;

	[SerializeField]
	private float m_fadeDuration = 0.1f;

	[SerializeField]
	private int m_navigationIndex = -1;

	[SerializeField]
	private float m_caretBlinkTime = 0.85f;

	/// <summary>
	/// Caret height as a percentage of the field's height. Zero here or in m_caretWidth turns off
	/// every caret operation.
	/// </summary>
	[SerializeField]
	private int m_caretHeight = 20;

	/// <summary>
	/// Caret half-width in tenths of a unit: 10 gives offsets -1 and +1 around the right anchor, so
	/// the caret is 2 units wide.
	/// </summary>
	[SerializeField]
	private int m_caretWidth = 10;

	[SerializeField]
	private KeyboardInputField.OnChangeEvent m_OnValueChanged = new KeyboardInputField.OnChangeEvent();

	[SerializeField]
	private KeyboardInputField.SubmitEvent m_OnEndEdit = new KeyboardInputField.SubmitEvent();

	[SerializeField]
	private KeyboardInputField.FocusEvent m_FocusDone = new KeyboardInputField.FocusEvent();

	private Button button;

	/// <summary>
	/// The looping fade. HideCaret kills it before StartCaretBlink or RestartCaretBlink creates a
	/// new one, so restarting replaces the loop instead of stacking a second one.
	/// </summary>
	private Tweener caretTweener;

	/// <summary>
	/// Goes through SetClass, which leaves the field untouched when the new event equals the
	/// current one.
	/// </summary>
	public void SetOnValueChangedEvent(KeyboardInputField.OnChangeEvent value)
	{
		KeyboardInputField.SetClass<KeyboardInputField.OnChangeEvent>(ref this.m_OnValueChanged, value);
	}

	public string Text
	{
		get
		{
			return this.m_Text;
		}
		set
		{
			// Writes are ignored for the Standard content type, which leaves both m_Text and the
			// label as they were. Otherwise the label mirrors the value, and an assigned
			// placeholder is shown only while the text is null or empty.
			if (this.contentType == KeyboardInputField.ContentType.Standard)
			{
				return;
			}
			this.m_Text = value;
			this.label.text = this.m_Text;
			if (this.isPlaceholderEnabled)
			{
				if (this.m_Text == string.Empty || this.m_Text == null)
				{
					this.placeholder.SetActive(true);
					return;
				}
				this.placeholder.SetActive(false);
			}
		}
	}

	/// <summary>
	/// True only when both caret dimensions are non-zero. Every caret hide and blink method checks
	/// it before touching caretTweener or the caret Image.
	/// </summary>
	public bool isCaretEnabled
	{
		get
		{
			return this.caretHeight != 0 && this.caretWidth != 0;
		}
	}

	public bool HasCaret()
	{
		return this.caretHeight != 0 && this.caretWidth != 0;
	}

	public Color caretColor
	{
		get
		{
			// Looks up the child Image by a resolved name on every call instead of caching it.
			return base.transform.Find(StringDecryptor.ResolveText325("KmFyZXQ=")).GetComponent<Image>().color;
		}
		set
		{
			this.caret.color = value;
		}
	}

	public Color normalColor
	{
		get
		{
			return this.m_normalColor;
		}
		set
		{
			this.m_normalColor = value;
			this.SetColorBlock();
		}
	}

	public int GetCaretWidth()
	{
		return this.m_caretWidth;
	}

	public GameObject GetHorizontalNavigation()
	{
		return this.m_horizontalNavigation;
	}

	public void SetHorizontalNavigation(GameObject value)
	{
		this.m_horizontalNavigation = value;
	}

	public void SetText(string value)
	{
		if (this.contentType == KeyboardInputField.ContentType.Standard)
		{
			return;
		}
		this.m_Text = value;
		this.label.text = this.m_Text;
		if (this.isPlaceholderEnabled)
		{
			if (this.m_Text == string.Empty || this.m_Text == null)
			{
				this.placeholder.SetActive(true);
				return;
			}
			this.placeholder.SetActive(false);
		}
	}

	public KeyboardInputField.FocusEvent onFocusDone
	{
		get
		{
			return this.m_FocusDone;
		}
		set
		{
			this.m_FocusDone = value;
		}
	}

	public bool GetIsHideMobileInput()
	{
		return this.m_isHideMobileInput;
	}

	public KeyboardInputField.ContentType contentType
	{
		get
		{
			return this.m_contentType;
		}
		set
		{
			this.m_contentType = value;
		}
	}

	public Color GetHighlightedColor()
	{
		return this.m_highlightedColor;
	}

	/// <summary>
	/// Kill(true) asks DOTween to complete the tween before killing it. The alpha is then forced to
	/// 0, so the caret ends invisible and keeps its RGB.
	/// </summary>
	public void HideCaretInstant()
	{
		if (this.isCaretEnabled)
		{
			this.caretTweener.Kill(true);
			Color color = new Color(this.caret.color.r, this.caret.color.g, this.caret.color.b, 0f);
			this.caret.color = color;
		}
	}

	public bool HasPlaceholder()
	{
		return this.placeholder != null;
	}

	public Color GetCaretColor()
	{
		return base.transform.Find(StringDecryptor.ResolveText325("KmFyZXQ=")).GetComponent<Image>().color;
	}

	public void SetHighlightedColor(Color value)
	{
		this.m_highlightedColor = value;
		this.SetColorBlock();
	}

	public bool isPlaceholderEnabled
	{
		get
		{
			return this.placeholder != null;
		}
	}

	public int caretHeight
	{
		get
		{
			return this.m_caretHeight;
		}
		set
		{
			this.m_caretHeight = value;
			// Centres the caret vertically on the right edge. Height 20 gives anchors (1 - 0.2)/2
			// = 0.4 to (1 + 0.2)/2 = 0.6, and height 100 spans the full field.
			this.caret.rectTransform.anchorMin = new Vector2(1f, (1f - this.caretHeight / 100f) / 2f);
			this.caret.rectTransform.anchorMax = new Vector2(1f, (1f + this.caretHeight / 100f) / 2f);
		}
	}

	public int GetNavigationIndex()
	{
		return this.m_navigationIndex;
	}

	public int navigationIndex
	{
		get
		{
			return this.m_navigationIndex;
		}
		set
		{
			this.m_navigationIndex = value;
		}
	}

	public Color GetNormalColor()
	{
		return this.m_normalColor;
	}

	public bool isHideMobileInput
	{
		get
		{
			return this.m_isHideMobileInput;
		}
		set
		{
			this.m_isHideMobileInput = value;
		}
	}

	/// <summary>
	/// Found under this transform by a resolved name on each access. Every caret colour, size and
	/// fade operation goes through it.
	/// </summary>
	private Image caret
	{
		get
		{
			return base.transform.Find(StringDecryptor.ResolveText51Alt3("pmFyZXQ=")).GetComponent<Image>();
		}
	}

	public void SetCaretColor(Color value)
	{
		this.caret.color = value;
	}

	public bool isHideCopyComponent
	{
		get
		{
			// True whenever mobile input is hidden, whatever m_isHideCopyComponent holds. The
			// setter writes only m_isHideCopyComponent, so setting false changes nothing while
			// m_isHideMobileInput is true.
			return this.m_isHideMobileInput || this.m_isHideCopyComponent;
		}
		set
		{
			this.m_isHideCopyComponent = value;
		}
	}

	public bool isHideMobileInputLb
	{
		get
		{
			return this.m_isHideMobileInputLb || this.m_isHideMobileInputLb;
		}
		set
		{
			this.m_isHideMobileInputLb = value;
		}
	}

	/// <summary>
	/// Looked up by a resolved child name on each access. The Text setter and SetText write the
	/// visible text through it.
	/// </summary>
	public Text label
	{
		get
		{
			return base.transform.Find(StringDecryptor.ResolveText356("DGV4dA==")).GetComponent<Text>();
		}
	}

	public Text GetLabel()
	{
		return base.transform.Find(StringDecryptor.ResolveText356("DGV4dA==")).GetComponent<Text>();
	}

	public float fadeDuration
	{
		get
		{
			return this.m_fadeDuration;
		}
		set
		{
			this.m_fadeDuration = value;
			this.SetColorBlock();
		}
	}

	public int caretWidth
	{
		get
		{
			return this.m_caretWidth;
		}
		set
		{
			this.m_caretWidth = value;
			// Offsets are symmetric around the right anchor: width 10 gives -1 and +1, and width
			// 25 gives -2.5 and +2.5.
			this.caret.rectTransform.offsetMin = new Vector2(-this.caretWidth / 10f, 0f);
			this.caret.rectTransform.offsetMax = new Vector2(this.caretWidth / 10f, 0f);
		}
	}

	public GameObject horizontalNavigation
	{
		get
		{
			return this.m_horizontalNavigation;
		}
		set
		{
			this.m_horizontalNavigation = value;
		}
	}

	/// <summary>
	/// num is height over width. For a 1080x1920 portrait screen num is about 1.778, which keeps
	/// heightScale at 0.48, so widthScale = (0.5625 - 0.46176) / 2 ≈ 0.0504. For 768x1024, num is
	/// about 1.333, below 1.45, so heightScale becomes 0.35 and widthScale = (0.75 - 0.3367) / 2 ≈
	/// 0.2067.
	/// </summary>
	public static void UpdateScaleFactors()
	{
		float num = (float)Screen.height / (float)Screen.width;
		if (num < 1.45f)
		{
			KeyboardInputField.heightScale = 0.35f;
		}
		KeyboardInputField.widthScale = (1f / num - KeyboardInputField.heightScale * 0.962f) / 2f;
	}

	/// <summary>
	/// Performs the same calculation, with the same lasting change to heightScale, as
	/// UpdateScaleFactors.
	/// </summary>
	public static void RecalculateScaleFactors()
	{
		float num = (float)Screen.height / (float)Screen.width;
		if (num < 1.45f)
		{
			KeyboardInputField.heightScale = 0.35f;
		}
		KeyboardInputField.widthScale = (1f / num - KeyboardInputField.heightScale * 0.962f) / 2f;
	}

	public int decimalPlace
	{
		get
		{
			return this.m_decimalPlace;
		}
		set
		{
			this.m_decimalPlace = value;
		}
	}

	public GameObject placeholder
	{
		get
		{
			return this.m_placeholder;
		}
		set
		{
			this.m_placeholder = value;
		}
	}

	public KeyboardInputField.OnChangeEvent onValueChanged
	{
		get
		{
			return this.m_OnValueChanged;
		}
		set
		{
			KeyboardInputField.SetClass<KeyboardInputField.OnChangeEvent>(ref this.m_OnValueChanged, value);
		}
	}

	/// <summary>
	/// CalculatorMode and Standard belong to none of the positive, integer or decimal groups.
	/// </summary>
	public bool isContentTypePositive
	{
		get
		{
			return this.contentType == KeyboardInputField.ContentType.PositiveDecimalNumber || this.contentType == KeyboardInputField.ContentType.PositiveIntegerNumber;
		}
	}

	public bool isContentTypeInteger
	{
		get
		{
			return this.contentType == KeyboardInputField.ContentType.IntegerNumber || this.contentType == KeyboardInputField.ContentType.PositiveIntegerNumber;
		}
	}

	public bool isContentTypeDecimal
	{
		get
		{
			return this.contentType == KeyboardInputField.ContentType.DecimalNumber || this.contentType == KeyboardInputField.ContentType.PositiveDecimalNumber;
		}
	}

	public float caretBlinkTime
	{
		get
		{
			return this.m_caretBlinkTime;
		}
		set
		{
			this.m_caretBlinkTime = value;
		}
	}

	public void SetCaretBlinkTime(float value)
	{
		this.m_caretBlinkTime = value;
	}

	public KeyboardInputField.ContentType GetContentType()
	{
		return this.m_contentType;
	}

	public void SetContentType(KeyboardInputField.ContentType value)
	{
		this.m_contentType = value;
	}

	private void OnEnable()
	{
		// With no placeholder assigned, any child named Placeholder_Text is deactivated so it
		// cannot appear while the text is empty.
		if (!this.isPlaceholderEnabled)
		{
			Transform transform = base.transform.Find("Placeholder_Text");
			if (transform != null)
			{
				transform.gameObject.SetActive(false);
			}
		}
		// The caret starts transparent and appears only once StartCaretBlink runs.
		if (this.isCaretEnabled)
		{
			Color color = new Color(this.caret.color.r, this.caret.color.g, this.caret.color.b, 0f);
			this.caret.color = color;
		}
		// Requires a Button on the same object, because the next line uses it without a null
		// check.
		this.button = base.transform.GetComponent<Button>();
		// Clearing before adding keeps repeated enables from registering OnButtonClick more than
		// once. This also drops any other runtime-added click listeners, but persistent ones set
		// in the Inspector stay.
		this.button.onClick.RemoveAllListeners();
		this.button.onClick.AddListener(new UnityAction(this.OnButtonClick));
		// Runs last because it may deactivate this object while still inside OnEnable.
		this.RefreshTargetVisibility();
	}

	public KeyboardInputField.SubmitEvent onEndEdit
	{
		get
		{
			return this.m_OnEndEdit;
		}
		set
		{
			KeyboardInputField.SetClass<KeyboardInputField.SubmitEvent>(ref this.m_OnEndEdit, value);
		}
	}

	public KeyboardInputField.SubmitEvent GetOnEndEdit()
	{
		return this.m_OnEndEdit;
	}

	public void SetOnEndEditEvent(KeyboardInputField.SubmitEvent value)
	{
		KeyboardInputField.SetClass<KeyboardInputField.SubmitEvent>(ref this.m_OnEndEdit, value);
	}

	public KeyboardInputField.OnChangeEvent GetOnValueChanged()
	{
		return this.m_OnValueChanged;
	}

	public KeyboardInputField.FocusEvent GetFocusDone()
	{
		return this.m_FocusDone;
	}

	public void SetFocusDoneEvent(KeyboardInputField.FocusEvent value)
	{
		this.m_FocusDone = value;
	}

	public Color diabledColor
	{
		get
		{
			return this.m_disabledColor;
		}
		set
		{
			this.m_disabledColor = value;
			this.SetColorBlock();
		}
	}

	public Color pressedColor
	{
		get
		{
			return this.m_pressedColor;
		}
		set
		{
			this.m_pressedColor = value;
			this.SetColorBlock();
		}
	}

	public Color highlightedColor
	{
		get
		{
			return this.m_highlightedColor;
		}
		set
		{
			this.m_highlightedColor = value;
			this.SetColorBlock();
		}
	}

	/// <summary>
	/// Names longer than 13 characters have their tail parsed as an int, and the int is reformatted
	/// as the suffix. A tail of "07" becomes "7", while a non-numeric tail or a shorter name gives
	/// an empty suffix. The suffix is appended to a resolved base name to find a sibling under the
	/// parent, which must exist.
	/// </summary>
	public void RefreshTargetVisibility()
	{
		string text = "";
		int num = 0;
		if (base.gameObject.name.Length > 13 && int.TryParse(base.gameObject.name.Substring(13, base.gameObject.name.Length - 13), out num))
		{
			text = num.ToString();
		}
		Transform transform = base.transform.parent.Find(StringDecryptor.ResolveText4432("1W5wdXQ=") + text);
		// For Standard, this field is turned off and the sibling shown; if no sibling is found,
		// only the deactivation happens. For other types, the sibling gets the opposite of
		// isEnabled and this object gets isEnabled.
		if (this.contentType == KeyboardInputField.ContentType.Standard)
		{
			base.gameObject.SetActive(false);
			if (transform != null)
			{
				transform.gameObject.SetActive(true);
				return;
			}
		}
		else
		{
			if (transform != null)
			{
				transform.gameObject.SetActive(!KeyboardInputField.isEnabled);
			}
			base.gameObject.SetActive(KeyboardInputField.isEnabled);
		}
	}

	/// <summary>
	/// Repeats the lookup and activation logic of RefreshTargetVisibility; OnEnable calls that one.
	/// </summary>
	public void RefreshAssociatedField()
	{
		string text = "";
		int num = 0;
		if (base.gameObject.name.Length > 13 && int.TryParse(base.gameObject.name.Substring(13, base.gameObject.name.Length - 13), out num))
		{
			text = num.ToString();
		}
		Transform transform = base.transform.parent.Find(StringDecryptor.ResolveText4432("1W5wdXQ=") + text);
		if (this.contentType == KeyboardInputField.ContentType.Standard)
		{
			base.gameObject.SetActive(false);
			if (transform != null)
			{
				transform.gameObject.SetActive(true);
				return;
			}
		}
		else
		{
			if (transform != null)
			{
				transform.gameObject.SetActive(!KeyboardInputField.isEnabled);
			}
			base.gameObject.SetActive(KeyboardInputField.isEnabled);
		}
	}

	/// <summary>
	/// Builds a new ColorBlock from the five stored values with a multiplier of 1 and replaces the
	/// Button's block wholesale. Any ColorBlock fields not listed take their struct defaults, and a
	/// Button is required on this object.
	/// </summary>
	private void SetColorBlock()
	{
		ColorBlock colors = new ColorBlock
		{
			colorMultiplier = 1f,
			normalColor = this.m_normalColor,
			highlightedColor = this.m_highlightedColor,
			pressedColor = this.m_pressedColor,
			disabledColor = this.m_disabledColor,
			fadeDuration = this.m_fadeDuration
		};
		base.transform.GetComponent<Button>().colors = colors;
	}

	public int GetCaretHeight()
	{
		return this.m_caretHeight;
	}

	/// <summary>
	/// Performs the same anchor calculation as the caretHeight setter.
	/// </summary>
	public void SetCaretHeight(int value)
	{
		this.m_caretHeight = value;
		this.caret.rectTransform.anchorMin = new Vector2(1f, (1f - this.caretHeight / 100f) / 2f);
		this.caret.rectTransform.anchorMax = new Vector2(1f, (1f + this.caretHeight / 100f) / 2f);
	}

	public void SetCaretWidth(int value)
	{
		this.m_caretWidth = value;
		this.caret.rectTransform.offsetMin = new Vector2(-this.caretWidth / 10f, 0f);
		this.caret.rectTransform.offsetMax = new Vector2(this.caretWidth / 10f, 0f);
	}

	public string GetText()
	{
		return this.m_Text;
	}

	/// <summary>
	/// Returns false and leaves the field unchanged when both values are null or the current value
	/// Equals the new one; otherwise it assigns and returns true. The callers here ignore the
	/// result.
	/// </summary>
	private static bool SetClass<T>(ref T currentValue, T newValue) where T : class
	{
		if ((currentValue == null && newValue == null) || (currentValue != null && currentValue.Equals(newValue)))
		{
			return false;
		}
		currentValue = newValue;
		return true;
	}

	public void SetIsHideMobileInputLb(bool value)
	{
		this.m_isHideMobileInputLb = value;
	}

	public void SetPressedColor(Color value)
	{
		this.m_pressedColor = value;
		this.SetColorBlock();
	}

	public void SetNavigationIndex(int value)
	{
		this.m_navigationIndex = value;
	}

	public Color GetDisabledColor()
	{
		return this.m_disabledColor;
	}

	public void SetPlaceholder(GameObject value)
	{
		this.m_placeholder = value;
	}

	public void SetFadeDuration(float value)
	{
		this.m_fadeDuration = value;
		this.SetColorBlock();
	}

	public int GetDecimalPlace()
	{
		return this.m_decimalPlace;
	}

	public bool IsIntegerContentType()
	{
		return this.contentType == KeyboardInputField.ContentType.IntegerNumber || this.contentType == KeyboardInputField.ContentType.PositiveIntegerNumber;
	}

	public float GetCaretBlinkTime()
	{
		return this.m_caretBlinkTime;
	}

	public GameObject GetPlaceholder()
	{
		return this.m_placeholder;
	}

	public void SetNormalColor(Color value)
	{
		this.m_normalColor = value;
		this.SetColorBlock();
	}

	public void SetIsHideMobileInput(bool value)
	{
		this.m_isHideMobileInput = value;
	}

	public float GetFadeDuration()
	{
		return this.m_fadeDuration;
	}

	public void SetIsHideCopyComponent(bool value)
	{
		this.m_isHideCopyComponent = value;
	}

	public bool ShouldHideCopyComponent()
	{
		return this.m_isHideMobileInput || this.m_isHideCopyComponent;
	}

	public bool IsDecimalContentType()
	{
		return this.contentType == KeyboardInputField.ContentType.DecimalNumber || this.contentType == KeyboardInputField.ContentType.PositiveDecimalNumber;
	}

	public bool GetIsHideMobileInputLb()
	{
		return this.m_isHideMobileInputLb || this.m_isHideMobileInputLb;
	}

	public void SetDecimalPlace(int value)
	{
		this.m_decimalPlace = value;
	}

	/// <summary>
	/// Wired up in OnEnable. KeyboardManager.keyboardManager must be set before the first click,
	/// because it is dereferenced directly.
	/// </summary>
	private void OnButtonClick()
	{
		KeyboardManager.keyboardManager.SetCurrentInput(this, false);
	}

	public bool IsPositiveContentType()
	{
		return this.contentType == KeyboardInputField.ContentType.PositiveDecimalNumber || this.contentType == KeyboardInputField.ContentType.PositiveIntegerNumber;
	}

	public void SetDisabledColor(Color value)
	{
		this.m_disabledColor = value;
		this.SetColorBlock();
	}

	public Color GetPressedColor()
	{
		return this.m_pressedColor;
	}

	/// <summary>
	/// Hides the caret first, killing any running loop, then fades alpha from 0 to 1 and back
	/// forever. With the default 0.85 s, each direction takes 0.425 s, giving one full blink every
	/// 0.85 s.
	/// </summary>
	public void StartCaretBlink()
	{
		if (this.isCaretEnabled)
		{
			this.HideCaret();
			this.caretTweener = this.caret.DOFade(1f, this.caretBlinkTime / 2f).SetEase(Ease.InOutExpo).SetLoops(-1, LoopType.Yoyo);
		}
	}

	public void HideCaret()
	{
		if (this.isCaretEnabled)
		{
			this.caretTweener.Kill(true);
			Color color = new Color(this.caret.color.r, this.caret.color.g, this.caret.color.b, 0f);
			this.caret.color = color;
		}
	}

	/// <summary>
	/// Performs the same steps as StartCaretBlink, so calling either one while a blink runs
	/// restarts it from transparent.
	/// </summary>
	public void RestartCaretBlink()
	{
		if (this.isCaretEnabled)
		{
			this.HideCaret();
			this.caretTweener = this.caret.DOFade(1f, this.caretBlinkTime / 2f).SetEase(Ease.InOutExpo).SetLoops(-1, LoopType.Yoyo);
		}
	}

	/// <summary>
	/// OnChangeEvent and SubmitEvent are concrete subclasses of UnityEvent&lt;string&gt; so Unity
	/// can serialize them as component fields.
	/// </summary>
	[Serializable]
	public class OnChangeEvent : UnityEvent<string>
	{
	}

	[Serializable]
	public class SubmitEvent : UnityEvent<string>
	{
	}

	[Serializable]
	public class FocusEvent : UnityEvent
	{
	}

	/// <summary>
	/// Standard is the only value that the Text setter and SetText refuse, and the one that makes
	/// RefreshTargetVisibility hide this field.
	/// </summary>
	public enum ContentType
	{
		IntegerNumber,
		PositiveIntegerNumber,
		DecimalNumber,
		PositiveDecimalNumber,
		CalculatorMode,
		Standard
	}

	public enum ScaleMode
	{
		MatchWithWidth,
		MiddleConstantScale,
		LeftConstantScale,
		RightConstantScale
	}
}
