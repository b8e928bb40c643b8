/*
 * Builds a two-button dialog under the scene canvas from Resources prefabs and fills it as a
 * notice, a prompt, a toggle choice or a text input. A constructor instantiates the root, finds
 * the title text and both buttons by child name, turns on the canvas overlay and wires both
 * buttons to HideAndDestroy. The Show and SetLabels methods then write the title and the button
 * texts through label1 and label2, and the static Instantiate helpers add extra panels under Root.
 * SwapButtons decides which button gets the primary label and callback.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

namespace InterfaceClass
{
	public class Dialog {

		public GameObject Root;
		public GameObject Overlay;
		public Text TitleText;
		public Button FirstButton;
		public Button SecondButton;
		/// <summary>
		/// When true, the primary choice goes on SecondButton. SetLabelsByOrder and both Add
		/// listener methods read it at call time, so changing it later does not move labels or
		/// listeners that are already set.
		/// </summary>
		public bool SwapButtons;

		public void SetTitleAndLabels(string s0,string s1){
			TitleText.text = s0;
			label2.text = s1;
			label1.text = StringDecryptor.DecryptWithKey189("");
		}

		/// <summary>
		/// Any click closes the dialog, because both buttons start with HideAndDestroy. Callbacks
		/// added later still run in the same click, since Unity destroys Root only at the end of
		/// the frame.
		/// </summary>
		public Dialog(bool yesOnleft = true){//是按鈕在左邊還是右邊
			Transform canvasTransform = GameObject.Find(StringDecryptor.DecryptWithKey151("ZGFudmFz")).transform;
			Root = InstantiateDialogRoot(canvasTransform);
			Transform transform = this.Root.transform;
			this.TitleText = transform.Find(StringDecryptor.DecryptWithKey151("")).GetComponent<Text>();
			this.FirstButton = transform.Find(StringDecryptor.DecryptWithKey151("ZXRuMQ==")).GetComponent<Button>();
			this.SecondButton = transform.Find(StringDecryptor.DecryptWithKey151("ZXRuMg==")).GetComponent<Button>();
			// The overlay is a child of the canvas, not of Root, so closing the dialog has to hide
			// it separately.
			this.Overlay = canvasTransform.Find(StringDecryptor.DecryptWithKey151("ZG92ZXI=")).gameObject;
			this.Overlay.SetActive (true);
			this.FirstButton.onClick.AddListener(HideAndDestroy);
			this.SecondButton.onClick.AddListener(HideAndDestroy);
			this.SwapButtons = yesOnleft;
		}

		public void ShowNotice(string s){
			TitleText.text = s;
			label1.text = StringDecryptor.DecryptWithKey511("");
			label2.text = StringDecryptor.DecryptWithKey511("");
		}

		/// <summary>
		/// Unlike HideAndDestroy, this leaves the overlay active.
		/// </summary>
		public void CloseImmediately(){
			GameObject.Destroy (Root);
		}

		public void EnableTitleAutoFit(){
			this.TitleText.resizeTextForBestFit = true;
		}
		/// <summary>
		/// This also removes the closing HideAndDestroy listener. Afterwards, clicks run only
		/// callbacks added later, and the dialog stays open unless one of them closes it.
		/// </summary>
		public void ResetListeners(){
			this.FirstButton.onClick.RemoveAllListeners();  
			this.SecondButton.onClick.RemoveAllListeners();  
		}
		public void AddPrimaryListener(UnityAction callback){
			if(SwapButtons){
				this.SecondButton.onClick.AddListener(callback);
			}else{
				this.FirstButton.onClick.AddListener(callback);
			}
		}
		/// <summary>
		/// With SwapButtons true, SetLabelsByOrder("Save?", "Yes", "No") puts No on FirstButton and
		/// Yes on SecondButton. That is the button AddPrimaryListener uses, so c1 labels the button
		/// that gets the primary callback.
		/// </summary>
		public void SetLabelsByOrder(string msg, string c1, string c2){
			this.TitleText.text = msg;

			if(SwapButtons){
				label1.text = c2;
				label2.text = c1;
			}else{
				label1.text = c1;
				label2.text = c2;
			}
		}

		/// <summary>
		/// Returns the panel's two toggles in lookup order. The dialog keeps no reference to the
		/// panel, so the caller must read their state.
		/// </summary>
		public Toggle[] ShowToggleOptions(string c0)
		{
			GameObject instance = InstantiateTogglePanel(this.Root.transform);
			this.TitleText.text = c0;
			label1.text = StringDecryptor.DecryptWithKey211("");
			label2.text = StringDecryptor.DecryptWithKey211("6I+W5raI");
			return new Toggle[]{instance.transform.Find(StringDecryptor.DecryptWithKey211("")).GetComponent<Toggle>(), instance.transform.Find(StringDecryptor.DecryptWithKey211("")).GetComponent<Toggle>()};
		}
		public void ShowInputPrompt(string msg, string hint1, string hint2,string defultText = null )
		{
			GameObject inputFieldGo = InstantiateInputPanel (Root.transform);
			Helpers.ConfigureInputFieldType(inputFieldGo.GetComponent<InputField>(),hint1);



			// A null or empty hint2 keeps the prefab's own text.
			if(hint2 != null && hint2 != "" ){
				inputFieldGo.transform.Find (StringDecryptor.DecryptWithKey456("")).GetComponent<Text> ().text = hint2;
			}
			// Any non-null defultText, even an empty one, activates this label before writing to
			// it.
			if(defultText != null ){
				var defaultTextLabel = inputFieldGo.transform.Find (StringDecryptor.DecryptWithKey456("")).GetComponent<Text> ();
				defaultTextLabel.gameObject.SetActive(true);
				defaultTextLabel.text = defultText;
			}



			this.TitleText.text = msg;
			label1.text = StringDecryptor.DecryptWithKey456("eaGu5a6a");
			label2.text = StringDecryptor.DecryptWithKey456("e4+W5raI");
		}

		public void HideAndDestroy(){
			this.Overlay.SetActive (false);
			GameObject.Destroy (Root);
		}

		/// <summary>
		/// Fetches the Text on FirstButton's own object on each access instead of caching it.
		/// </summary>
		public Text label1{
			get{
				return this.FirstButton.transform.GetComponent<Text> ();
			}
		}
		/// <summary>
		/// Inside this method, the parameter label1 hides the property label1, so it is only passed
		/// on as a string and no button text changes.
		/// </summary>
		public InputField AddInputField(string label1, string placeHolder){
			GameObject inputFieldGo = InstantiateInputPanel (Root.transform);
			InputField input = inputFieldGo.GetComponent<InputField>();
			Helpers.ConfigureInputFieldType(input,label1);
			inputFieldGo.transform.Find (StringDecryptor.DecryptWithKey473("")).GetComponent<Text> ().text = placeHolder;
			return input;
		}
			
		public Text label2{
			get{
				return this.SecondButton.transform.GetComponent<Text>();
			}
		}
			
		/// <summary>
		/// Passing false to SetParent keeps the prefab's local layout under the parent rather than
		/// its world position. If the loaded resource is not a GameObject, the cast yields null and
		/// SetParent throws.
		/// </summary>
		public static GameObject InstantiateInputPanel(Transform parent){
			GameObject instance = GameObject.Instantiate( Resources.Load (StringDecryptor.DecryptWithKey385(""))) as GameObject;
			instance.transform.SetParent (parent, false);
			return instance;
		}
		/// <summary>
		/// The notice panel is not kept, so it goes away only together with Root.
		/// </summary>
		public void ShowNoticeDialog(string content){
			InstantiateNoticePanel (Root.transform);
			this.TitleText.text = content;
			label1.text = StringDecryptor.DecryptWithKey498("NaGu5a6a");
			label2.text = StringDecryptor.DecryptWithKey498("N4+W5raI");
		}

		public static GameObject InstantiateNoticePanel(Transform parent){
			GameObject instance = GameObject.Instantiate(Resources.Load(StringDecryptor.DecryptWithKey489(""))) as GameObject;
			instance.transform.SetParent (parent, false);
			return instance;
		}
		public static GameObject InstantiateTogglePanel(Transform parent){
			GameObject instance = GameObject.Instantiate( Resources.Load (StringDecryptor.DecryptWithKey399(""))) as GameObject;
			instance.transform.SetParent (parent, false);
			return instance;
		}

		public void AddSecondaryListener(UnityAction callback){
			if(SwapButtons){
				this.FirstButton.onClick.AddListener(callback);
			}else{
				this.SecondButton.onClick.AddListener(callback);
			}
		}

		public static GameObject InstantiateDialogRoot(Transform parent){
			GameObject instance = GameObject.Instantiate(Resources.Load (StringDecryptor.DecryptWithKey235(""))) as GameObject;
			instance.transform.SetParent (parent, false);
			return instance;
		}

		/// <summary>
		/// Runs the same setup as the other constructor, then shows s0 as a notice title with
		/// best-fit sizing. SwapButtons is set last because neither call reads it.
		/// </summary>
		public Dialog(string s0, bool yesOnleft = true){//是按鈕在左邊還是右邊
			Transform canvasTransform = GameObject.Find(StringDecryptor.DecryptWithKey45("1mFudmFz")).transform;
			Root = InstantiateDialogRoot(canvasTransform);
			Transform transform = this.Root.transform;
			this.TitleText = transform.Find(StringDecryptor.DecryptWithKey45("")).GetComponent<Text>();
			this.FirstButton = transform.Find(StringDecryptor.DecryptWithKey45("13RuMQ==")).GetComponent<Button>();
			this.SecondButton = transform.Find(StringDecryptor.DecryptWithKey45("13RuMg==")).GetComponent<Button>();
			this.Overlay = canvasTransform.Find(StringDecryptor.DecryptWithKey45("1m92ZXI=")).gameObject;
			this.Overlay.SetActive (true);
			this.FirstButton.onClick.AddListener(HideAndDestroy);
			this.SecondButton.onClick.AddListener(HideAndDestroy);

			ShowNotice(s0);
			EnableTitleAutoFit();
			this.SwapButtons = yesOnleft;
		}



	}//end of class
}
