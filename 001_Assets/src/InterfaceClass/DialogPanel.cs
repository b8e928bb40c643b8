/*
 * Builds modal dialogs in Unity UI and the form rows they hold, and defines the form-item wrappers
 * those rows are exposed through. A DialogPanel constructor instantiates the dialog prefab under a
 * scene object found by name, looks up its message text, two buttons and content container, and
 * switches on a shared overlay. The Create methods then instantiate row prefabs into that
 * container and wrap each in a FormItem subclass. The SwapLabels flag decides which physical
 * button receives the first label, the primary listener and the label colour. FormItem keeps
 * value, index, checked state and a tab event in plain fields, and subclasses reroute these to
 * live widgets.
 */
namespace InterfaceClass {
    /// <summary>
    /// Each instance owns one spawned dialog; Root is the instance to destroy, while Overlay
    /// belongs to the parent and is shared with anything else using it.
    /// </summary>
    public class DialogPanel {
        public UnityEngine.GameObject Root;
        public UnityEngine.Transform Container;
        public UnityEngine.GameObject Overlay;
        public UnityEngine.UI.Button ConfirmButton;
        public UnityEngine.UI.Button CancelButton;
        /// <summary>
        /// When true (the constructors' default), the first text and the primary listener go to
        /// CancelButton and the second text, the other listener and the label colour go to
        /// ConfirmButton; when false the roles are reversed.
        /// </summary>
        public bool SwapLabels;
        public UnityEngine.UI.Text Message;
        /// <summary>
        /// The Text is read from the button's own GameObject rather than a child, and it is looked
        /// up again on every access, so a button without a Text component yields null here.
        /// </summary>
        public UnityEngine.UI.Text label1 {
            get {
                return this.ConfirmButton.transform.GetComponent<UnityEngine.UI.Text>();
            }
        }
        public UnityEngine.UI.Text label2 {
            get {
                return this.CancelButton.transform.GetComponent<UnityEngine.UI.Text>();
            }
        }
        /// <summary>
        /// Each Create method follows the same pattern: spawn the matching prefab under Container,
        /// which the constructors fill, then hand the instance to the wrapper that fills its
        /// labels; the returned item is the caller's only handle to the row.
        /// </summary>
        public ButtonItem CreateButtonItem(string text) {
            return new ButtonItem(InterfaceClass.DialogPanel.SpawnButtonPrefab(this.Container), text);
        }
        public InputItem CreateInputItemAlt(string inputType, string caption, string note = null) {
            return new InputItem(InterfaceClass.DialogPanel.SpawnInputPrefab(this.Container), inputType, caption, note);
        }
        public ToggleControl CreateSelectItemAlt(string text) {
            return new ToggleControl(InterfaceClass.DialogPanel.SpawnSelectPrefab(this.Container), text);
        }
        public TextItem CreateTextItem(string text) {
            return new TextItem(InterfaceClass.DialogPanel.SpawnTextPrefab(this.Container), text);
        }
        public DropdownControl CreateDropdownItem(string caption, string content, string extra = null) {
            return new DropdownControl(InterfaceClass.DialogPanel.SpawnDropdownPrefab(this.Container), caption, content, extra);
        }
        public LabelControl CreatePlainLabelItem(string text) {
            return new LabelControl(InterfaceClass.DialogPanel.SpawnLabelPrefab(this.Container), text);
        }
        public TextValueControl CreateToggleItem(string text) {
            return new TextValueControl(InterfaceClass.DialogPanel.SpawnTogglePrefab(this.Container), text);
        }
        /// <summary>
        /// Targets the button that SetLabelTextsAlt gives the first text, so a label and its action
        /// stay paired whichever way SwapLabels is set.
        /// </summary>
        public void AddPrimaryClickListener(UnityEngine.Events.UnityAction action) {
            if (this.SwapLabels) {
                this.CancelButton.onClick.AddListener(action);
            } else {
                this.ConfirmButton.onClick.AddListener(action);
            }
        }
        /// <summary>
        /// Despite the name, this targets the button carrying the second text: ConfirmButton when
        /// SwapLabels is true, CancelButton when it is false.
        /// </summary>
        public void AddConfirmClickListener(UnityEngine.Events.UnityAction action) {
            if (this.SwapLabels) {
                this.ConfirmButton.onClick.AddListener(action);
            } else {
                this.CancelButton.onClick.AddListener(action);
            }
        }
        /// <summary>
        /// Builds a status row whose second label shows an amount taken from PlayerPrefs when the
        /// key exists, otherwise the built-in default string; the fourth label gets a fixed notice.
        /// </summary>
        public MultiLabelControl CreateStatusItemAlt() {
            MultiLabelControl item = new MultiLabelControl(InterfaceClass.DialogPanel.SpawnStatusPrefab(this.Container));
            string amount = global::StringDecryptor.DecryptWithKey418("qzA=");
            if (UnityEngine.PlayerPrefs.HasKey(global::StringDecryptor.DecryptWithKey418(""))) {
                int stored = UnityEngine.PlayerPrefs.GetInt(global::StringDecryptor.DecryptWithKey418(""));
                // Stored values below 2500 are raised to 3000 before scaling, so 1200 becomes 3000
                // and shows as 30 with two decimals, while 4500 is kept and shows as 45.
                if (stored < 2500) {
                    stored = 3000;
                }
                // The stored integer is treated as hundredths: dividing by 100d in double
                // arithmetic keeps the fraction, e.g. 3125 gives 31.25 before formatting to two
                // places.
                amount = Algorithm.MathHelpers.FormatPrecision(stored / 100d, 2, true);
            }
            string status = global::StringDecryptor.DecryptWithKey418("") + amount + global::StringDecryptor.DecryptWithKey418("");
            item.label2.text = status;
            string notice = null;
            notice = global::StringDecryptor.DecryptWithKey418("cK+05piOOuacrEFwcOS4uuS4gOasoeS5sOaWreWItiznlKjmiLflj6/lh63mlK/ku5jorrDlvZXogZTns7vkvZzogIUK5Zyo6Ieq5bex55qEV2luZG93c+iuvuWkh+S4iumHjeaWsOa/gOa0uyzlsIbmnaXkuI3kvJrlho3lm6DmraTku5jotLnjgII=");
            item.label4.text = notice;
            return item;
        }
        /// <summary>
        /// Removes every runtime listener from both buttons, including the HideDialog handlers that
        /// ShowMessage adds.
        /// </summary>
        public void ClearClickListeners() {
            this.ConfirmButton.onClick.RemoveAllListeners();
            this.CancelButton.onClick.RemoveAllListeners();
        }
        /// <summary>
        /// Switches off the shared overlay as well as destroying the dialog; Unity destroys the
        /// object at the end of the frame, so code in the same frame can still touch it.
        /// </summary>
        public void HideDialog() {
            this.Overlay.SetActive(false);
            UnityEngine.Object.Destroy(this.Root);
        }
        /// <summary>
        /// Destroys only the dialog and leaves the overlay active, for cases where another window
        /// still needs it.
        /// </summary>
        public void DestroyDialog() {
            UnityEngine.Object.Destroy(this.Root);
        }
        /// <summary>
        /// Use after construction: shows the message, sets both button labels, and makes either
        /// button close the dialog in addition to any listeners added before or after.
        /// </summary>
        public void ShowMessage(string message, string firstText, string secondText) {
            if (message != null) {
                this.Message.gameObject.SetActive(true);
            }
            // Types the message in over two seconds with rich text enabled; a null message skips
            // reactivating the Text object but the tween is still started.
            DG.Tweening.ShortcutExtensions46.DOText(this.Message, message, 2f, true, DG.Tweening.ScrambleMode.None, null);
            this.SetLabelTextsAlt(firstText, secondText);
            // Listeners accumulate, so calling ShowMessage twice registers HideDialog twice on
            // each button.
            this.ConfirmButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.HideDialog));
            this.CancelButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.HideDialog));
        }
        /// <summary>
        /// Requires the named parent object and the named children of the dialog prefab to exist;
        /// any missing one throws at the Find or GetComponent chain.
        /// </summary>
        public DialogPanel(bool swapLabels = true) {
            UnityEngine.Transform parent = UnityEngine.GameObject.Find(global::StringDecryptor.DecryptWithKey137("4GFudmFz")).transform;
            this.Root = InterfaceClass.DialogPanel.SpawnDialogPrefab(parent);
            UnityEngine.Transform dialog = this.Root.transform;
            this.Message = dialog.Find(global::StringDecryptor.DecryptWithKey137("72FiZWw=")).GetComponent<UnityEngine.UI.Text>();
            this.ConfirmButton = dialog.Find(global::StringDecryptor.DecryptWithKey137("4XRuMQ==")).GetComponent<UnityEngine.UI.Button>();
            this.CancelButton = dialog.Find(global::StringDecryptor.DecryptWithKey137("4XRuMg==")).GetComponent<UnityEngine.UI.Button>();
            // The overlay is looked up under the parent, not inside the dialog, which is why
            // HideDialog can switch it off independently of Root.
            this.Overlay = parent.Find(global::StringDecryptor.DecryptWithKey137("4G92ZXI=")).gameObject;
            this.Overlay.SetActive(true);
            this.SwapLabels = swapLabels;
            this.Container = dialog.Find(global::StringDecryptor.DecryptWithKey137("")).gameObject.transform;
        }
        /// <summary>
        /// Same setup as the other constructor, followed by applying both button labels through
        /// SwapLabels.
        /// </summary>
        public DialogPanel(string firstText, string secondText, bool swapLabels = true) {
            UnityEngine.Transform parent = UnityEngine.GameObject.Find(global::StringDecryptor.DecryptWithKey160("fGFudmFz")).transform;
            this.Root = InterfaceClass.DialogPanel.SpawnDialogPrefab(parent);
            UnityEngine.Transform dialog = this.Root.transform;
            this.Message = dialog.Find(global::StringDecryptor.DecryptWithKey137("72FiZWw=")).GetComponent<UnityEngine.UI.Text>();
            this.ConfirmButton = dialog.Find(global::StringDecryptor.DecryptWithKey160("fXRuMQ==")).GetComponent<UnityEngine.UI.Button>();
            this.CancelButton = dialog.Find(global::StringDecryptor.DecryptWithKey160("")).GetComponent<UnityEngine.UI.Button>();
            this.Overlay = parent.Find(global::StringDecryptor.DecryptWithKey160("fG92ZXI=")).gameObject;
            this.Overlay.SetActive(true);
            this.SwapLabels = swapLabels;
            this.Container = dialog.Find(global::StringDecryptor.DecryptWithKey160("")).gameObject.transform;
            this.SetLabelTextsAlt(firstText, secondText);
        }
        public MultiLabelControl CreateStatusItemAltCheck() {
            return this.CreateStatusItemAlt();
        }
        /// <summary>
        /// Example: SetLabelTextsAlt("OK", "Back") with SwapLabels true puts "Back" on
        /// ConfirmButton and "OK" on CancelButton.
        /// </summary>
        public void SetLabelTextsAlt(string firstText, string secondText) {
            if (this.SwapLabels) {
                this.label1.text = secondText;
                this.label2.text = firstText;
            } else {
                this.label1.text = firstText;
                this.label2.text = secondText;
            }
        }
        /// <summary>
        /// Colours the button that carries the second text in both branches (ConfirmButton when
        /// swapped, CancelButton when not), matching AddConfirmClickListener.
        /// </summary>
        public void ApplyLabelColor(UnityEngine.Color color) {
            if (this.SwapLabels) {
                this.label1.color = color;
            } else {
                this.label2.color = color;
            }
        }
        /// <summary>
        /// Every Spawn helper loads a prefab from Resources, instantiates it and reparents it with
        /// worldPositionStays false so the prefab's local layout is kept; a failed load makes
        /// Instantiate throw.
        /// </summary>
        public static UnityEngine.GameObject SpawnDialogPrefab(UnityEngine.Transform parent) {
            UnityEngine.GameObject instance = UnityEngine.Object.Instantiate((UnityEngine.GameObject) UnityEngine.Resources.Load(global::StringDecryptor.DecryptWithKey79("")));
            instance.transform.SetParent(parent, false);
            return instance;
        }
        public static UnityEngine.GameObject SpawnTextPrefab(UnityEngine.Transform parent) {
            UnityEngine.GameObject instance = UnityEngine.Object.Instantiate((UnityEngine.GameObject) UnityEngine.Resources.Load(global::StringDecryptor.DecryptWithKey149("")));
            instance.transform.SetParent(parent, false);
            return instance;
        }
        public static UnityEngine.GameObject SpawnButtonPrefab(UnityEngine.Transform parent) {
            UnityEngine.GameObject instance = UnityEngine.Object.Instantiate((UnityEngine.GameObject) UnityEngine.Resources.Load(global::StringDecryptor.DecryptWithKey506("")));
            instance.transform.SetParent(parent, false);
            return instance;
        }
        public static UnityEngine.GameObject SpawnLabelPrefab(UnityEngine.Transform parent) {
            UnityEngine.GameObject instance = UnityEngine.Object.Instantiate((UnityEngine.GameObject) UnityEngine.Resources.Load(global::StringDecryptor.DecryptWithKey219("")));
            instance.transform.SetParent(parent, false);
            return instance;
        }
        public static UnityEngine.GameObject SpawnTogglePrefab(UnityEngine.Transform parent) {
            UnityEngine.GameObject instance = UnityEngine.Object.Instantiate((UnityEngine.GameObject) UnityEngine.Resources.Load(global::StringDecryptor.DecryptWithKey127("")));
            instance.transform.SetParent(parent, false);
            return instance;
        }
        public static UnityEngine.GameObject SpawnStatusPrefab(UnityEngine.Transform parent) {
            UnityEngine.GameObject instance = UnityEngine.Object.Instantiate((UnityEngine.GameObject) UnityEngine.Resources.Load(global::StringDecryptor.DecryptWithKey91("")));
            instance.transform.SetParent(parent, false);
            return instance;
        }
        public static UnityEngine.GameObject SpawnSelectPrefab(UnityEngine.Transform parent) {
            UnityEngine.GameObject instance = UnityEngine.Object.Instantiate((UnityEngine.GameObject) UnityEngine.Resources.Load(global::StringDecryptor.DecryptWithKey131("")));
            instance.transform.SetParent(parent, false);
            return instance;
        }
        public static UnityEngine.GameObject SpawnInputPrefab(UnityEngine.Transform parent) {
            UnityEngine.GameObject instance = UnityEngine.Object.Instantiate((UnityEngine.GameObject) UnityEngine.Resources.Load(global::StringDecryptor.DecryptWithKey391("")));
            instance.transform.SetParent(parent, false);
            return instance;
        }
        public static UnityEngine.GameObject SpawnDropdownPrefab(UnityEngine.Transform parent) {
            UnityEngine.GameObject instance = UnityEngine.Object.Instantiate((UnityEngine.GameObject) UnityEngine.Resources.Load(global::StringDecryptor.DecryptWithKey38("")));
            instance.transform.SetParent(parent, false);
            return instance;
        }
    }
    /// <summary>
    /// Base row wrapper: default members keep state in private fields or do nothing, so a subclass
    /// only overrides the parts its prefab actually has.
    /// </summary>
    public class FormItem {
        public UnityEngine.GameObject Root;
        private int selectedIndexValue;
        private string textValue;
        private bool isOnValue;
        private UnityEngine.Events.UnityEvent tabDoneEvent;
        public FormItem(UnityEngine.GameObject root) {
            this.Root = root;
        }
        public virtual void SetActiveState(bool active) {
            this.Root.SetActive(active);
        }
        public virtual void ReadFromXml(System.Xml.XmlNode node) {
        }
        public virtual void SetPlaceholder(string text) {
        }
        public virtual void Refresh() {
        }
        /// <summary>
        /// Assigns through the virtual value property, so subclasses write the attribute straight
        /// into their widget; a missing attribute throws a NullReferenceException.
        /// </summary>
        public virtual void ReadValueFromXml(System.Xml.XmlNode node) {
            this.value = node.Attributes[global::StringDecryptor.DecryptWithKey249("ZWFsdWU=")].Value;
        }
        /// <summary>
        /// Writes whatever value currently returns, which in subclasses is the live widget text,
        /// and returns the same element for chaining.
        /// </summary>
        public virtual System.Xml.XmlElement WriteValueToXmlAlt(System.Xml.XmlElement element) {
            element.SetAttribute(global::StringDecryptor.DecryptWithKey476("EmFsdWU="), this.value);
            return element;
        }
        public UnityEngine.Transform objTransform {
            get {
                return this.Root.transform;
            }
        }
        public virtual void AddSelectionListener(UnityEngine.Events.UnityAction<int> action) {
        }
        public virtual void AddTextListener(UnityEngine.Events.UnityAction<string> action) {
        }
        public virtual void AddCheckedListener(UnityEngine.Events.UnityAction<bool> action) {
        }
        public virtual void SetSecondaryVisible(bool visible) {
        }
        public virtual void SetSecondaryText(string text) {
        }
        /// <summary>
        /// Subclasses override this to read and write widget text, bypassing textValue entirely.
        /// </summary>
        public virtual string value {
            get {
                return this.textValue;
            }
            set {
                this.textValue = value;
            }
        }
        public virtual int selectedIndex {
            get {
                return this.selectedIndexValue;
            }
            set {
                this.selectedIndexValue = value;
            }
        }
        public virtual bool IsOn {
            get {
                return this.isOnValue;
            }
            set {
                this.isOnValue = value;
            }
        }
        public virtual UnityEngine.Events.UnityEvent onTabDone {
            get {
                return this.tabDoneEvent;
            }
            set {
                this.tabDoneEvent = value;
            }
        }
    }
    /// <summary>
    /// Read-only text row; value reads and writes the label found under the root each time it is
    /// accessed.
    /// </summary>
    public class TextItem : InterfaceClass.FormItem {
        public UnityEngine.UI.Text label1 {
            get {
                return this.objTransform.Find(global::StringDecryptor.DecryptWithKey309("")).GetComponent<UnityEngine.UI.Text>();
            }
        }
        public TextItem(UnityEngine.GameObject root, string text) : base(root) {
            this.label1.text = text;
        }
        public override string value {
            get {
                return this.label1.text;
            }
            set {
                this.label1.text = value;
            }
        }
    }
    /// <summary>
    /// Button row; the caller attaches click handlers through the button property, which is looked
    /// up again on every access.
    /// </summary>
    public class ButtonItem : InterfaceClass.FormItem {
        public UnityEngine.UI.Text label1 {
            get {
                return this.objTransform.Find(global::StringDecryptor.DecryptWithKey341("")).GetComponent<UnityEngine.UI.Text>();
            }
        }
        public UnityEngine.UI.Button button {
            get {
                return this.objTransform.Find(global::StringDecryptor.DecryptWithKey26("")).GetComponent<UnityEngine.UI.Button>();
            }
        }
        public ButtonItem(UnityEngine.GameObject root, string text) : base(root) {
            this.label1.text = text;
        }
        public override string value {
            get {
                return this.label1.text;
            }
            set {
                this.label1.text = value;
            }
        }
    }
    /// <summary>
    /// Text-entry row with a caption, an optional note and a SuperInputField whose input type is
    /// configured when the row is built.
    /// </summary>
    public class InputItem : InterfaceClass.FormItem {
        public SuperInputField input {
            get {
                return this.objTransform.Find(global::StringDecryptor.DecryptWithKey344("")).GetComponent<SuperInputField>();
            }
        }
        public UnityEngine.UI.Text label1 {
            get {
                return this.objTransform.Find(global::StringDecryptor.DecryptWithKey369("")).GetComponent<UnityEngine.UI.Text>();
            }
        }
        public UnityEngine.UI.Text label2 {
            get {
                return this.objTransform.Find(global::StringDecryptor.DecryptWithKey54("0mFiZWwy")).GetComponent<UnityEngine.UI.Text>();
            }
        }
        /// <summary>
        /// A null note leaves the prefab's default note text in place rather than clearing it.
        /// </summary>
        public InputItem(UnityEngine.GameObject root, string inputType, string caption, string note = null) : base(root) {
            this.label1.text = caption;
            if (note != null) {
                this.label2.text = note;
            }
            Helpers.ConfigureInputFieldType(this.input, inputType);
        }
        /// <summary>
        /// Fires on end of edit rather than on every keystroke.
        /// </summary>
        public override void AddTextListener(UnityEngine.Events.UnityAction<string> action) {
            this.input.onEndEdit.AddListener(action);
        }
        /// <summary>
        /// Only the getter is overridden, so reads come from the input field while a set still
        /// stores into the base field.
        /// </summary>
        public override UnityEngine.Events.UnityEvent onTabDone {
            get {
                return this.input.onTabDone;
            }
        }
        public override void SetSecondaryVisible(bool visible) {
            this.label2.gameObject.SetActive(visible);
        }
        public override void SetSecondaryText(string text) {
            this.label2.text = text;
        }
        public override string value {
            get {
                return this.input.text;
            }
            set {
                this.input.text = value;
            }
        }
    }
}
