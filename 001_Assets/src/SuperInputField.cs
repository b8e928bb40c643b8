/*
 * InputField subclass for fields inside a scrolling view. The field handles each drag event and
 * then passes it to the ScrollRect from InterfaceClass.SceneBuilder.ScrollView, so dragging over a
 * field still scrolls the view. It raises onTabDone when Tab is pressed while focused, and
 * onFocusDone after selection. SyncCompanionVisibility switches between this field and a sibling
 * named SelectOne plus the field's number.
 */
using Obfuscator;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[Obfuscation(Exclude = true)]
public class SuperInputField : InputField {

    [SerializeField]
    private TabDoneEvent m_TabDone = new TabDoneEvent();
    [SerializeField]
    private FocusEvent m_FocusDone = new FocusEvent();

    /// <summary>
    /// Looked up on every access rather than cached.
    /// </summary>
    private ScrollRect scrollRect {
        get {
            return InterfaceClass.SceneBuilder.ScrollView;
        }
    }

    public TabDoneEvent onTabDone {
        get { return m_TabDone; }
        set { m_TabDone = value; }
    }

    public FocusEvent onFocusDone {
        get { return m_FocusDone; }
        set { m_FocusDone = value; }
    }

    public TabDoneEvent GetTabDone() {
        return m_TabDone;
    }

    public void SetTabDone(TabDoneEvent tabDone) {
        m_TabDone = tabDone;
    }

    public FocusEvent GetFocusDone() {
        return m_FocusDone;
    }

    public void SetFocusDone(FocusEvent focusDone) {
        m_FocusDone = focusDone;
    }

    private void Update() {
        // GetKeyDown is true only in the frame the key goes down, so holding Tab fires once.
        if (isFocused && Input.GetKeyDown(KeyCode.Tab)) {
            m_TabDone.Invoke();
        }
    }

    public void SyncCompanionVisibility() {

        string currentNum = "";

        int idNum = 0;

        // Everything after the first five characters of the object name is read as an integer. For
        // example, Field007 gives SelectOne7, while a shorter or non-numeric name gives plain
        // SelectOne.
        if (gameObject.name.Length > 5 && int.TryParse(gameObject.name.Substring(5, gameObject.name.Length - 5), out idNum)) {
            currentNum = idNum.ToString();
        }

        Transform foundOne = this.transform.parent.Find("SelectOne" + currentNum);

        // Numeric fields show the companion and hide themselves while KeyboardInputField.isEnabled
        // is set, and do the reverse otherwise. Other fields are always shown with the companion
        // hidden.
        if (contentType == ContentType.IntegerNumber || contentType == ContentType.DecimalNumber) {

            if (foundOne != null) {
                foundOne.gameObject.SetActive(KeyboardInputField.isEnabled);
            }
            gameObject.SetActive(!KeyboardInputField.isEnabled);

        } else {

            if (foundOne != null) {
                foundOne.gameObject.SetActive(false);
            }
            gameObject.SetActive(true);

        }

    }

    /// <summary>
    /// Same steps as SyncCompanionVisibility.
    /// </summary>
    public void RefreshCompanionVisibility() {

        string currentNum = "";

        int idNum = 0;

        if (gameObject.name.Length > 5 && int.TryParse(gameObject.name.Substring(5, gameObject.name.Length - 5), out idNum)) {
            currentNum = idNum.ToString();
        }

        Transform foundOne = this.transform.parent.Find("SelectOne" + currentNum);

        if (contentType == ContentType.IntegerNumber || contentType == ContentType.DecimalNumber) {

            if (foundOne != null) {
                foundOne.gameObject.SetActive(KeyboardInputField.isEnabled);
            }
            gameObject.SetActive(!KeyboardInputField.isEnabled);

        } else {

            if (foundOne != null) {
                foundOne.gameObject.SetActive(false);
            }
            gameObject.SetActive(true);

        }

    }

    /// <summary>
    /// Marked Serializable so the SerializeField event fields above can be stored and edited in the
    /// Inspector.
    /// </summary>
    [System.Serializable]
    public class TabDoneEvent : UnityEvent { }

    [System.Serializable]
    public class FocusEvent : UnityEvent { }

    public override void OnBeginDrag(PointerEventData a) {
        // The base call runs first, so the field's own drag handling happens before the scroll
        // view gets the event.
        base.OnBeginDrag(a);
        scrollRect.OnBeginDrag(a);
    }

    public override void OnEndDrag(PointerEventData a) {
        base.OnEndDrag(a);
        scrollRect.OnEndDrag(a);
    }

    public override void OnDrag(PointerEventData a) {
        base.OnDrag(a);
        scrollRect.OnDrag(a);
    }

    public override void OnSelect(BaseEventData a) {
        base.OnSelect(a);
        m_FocusDone.Invoke();
    }

    /// <summary>
    /// Public versions of the drag and select overrides, running the same steps.
    /// </summary>
    public void ForwardBeginDrag(PointerEventData eventData) {
        base.OnBeginDrag(eventData);
        scrollRect.OnBeginDrag(eventData);
    }

    public void ForwardDrag(PointerEventData eventData) {
        base.OnDrag(eventData);
        scrollRect.OnDrag(eventData);
    }

    public void ForwardEndDrag(PointerEventData eventData) {
        base.OnEndDrag(eventData);
        scrollRect.OnEndDrag(eventData);
    }

    public void ForwardSelect(BaseEventData eventData) {
        base.OnSelect(eventData);
        m_FocusDone.Invoke();
    }

}
