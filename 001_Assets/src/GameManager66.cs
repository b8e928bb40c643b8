/*
 * Drives a single structural check screen whose inputs feed a shear calculation, likely for a
 * column. Start builds the UI items from an asset named after nodeID, then fills them from a saved
 * XML file or from CalculateResult defaults, and wires selection listeners and popup settings.
 * Items are addressed by fixed array index throughout, so the same positions tie together
 * visibility switching, XML save and load, defaults and ReadInputs. UpdateResultText parses the
 * items into a CalculateResult, runs its calculation and animates a short result. ToggleResultView
 * swaps between input mode and a large result view, and only does so after the registration check
 * passes.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Xml;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using InterfaceClass;
using Algorithm;
using ImageAdapt;
using Umeng;

public class GameManager66 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{
	/// <summary>
	/// UI items built by SceneBuilder in Start; every other method reaches them by position, so
	/// reordering the asset shifts every index used below.
	/// </summary>
	UiItem[] items;//存放界面的各元素
	/// <summary>
	/// Popup settings entries loaded in Start: 0 unit display, 1 decimals, 2 safety factor, 3
	/// navigation, 4 copy result.
	/// </summary>
	PopContainerItem[] popContainerItems;
	//输出栏引用
	Text resultTxt;		//存放计算结果

	/// <summary>
	/// Set in Start and used to find the scene asset, to name saved files and to tell MainManager
	/// which node to return to.
	/// </summary>
	string nodeID;
	/// <summary>
	/// Read and written through both typeStr and ElementType, and used as the save name when none
	/// is given.
	/// </summary>
	string nowType;
	string spriteName;

	//计算所有需要的变量
	BasicClass myCalculateSetting;

	//界面模式
	ViewMode myMode;

	/// <summary>
	/// Only reachable through the selectedItems property; nothing in this class fills it.
	/// </summary>
	List<GameObject> mySelectedItems;

	public void ToggleResultView()
	{
		// When the registration check fails, a purchase panel is shown through MusicManager and
		// the mode stays unchanged.
		if (!isRight ())
		{
			GameObject.Find (StringDecryptor.ResolveText272 ("#~@g0FfiSkM7IwFJij4IDE1fi8~#")).GetComponent<MusicManager> ().RefreshPurchaseContainerAlt ();
			return;
		} 
		Transform myTrans=GameObject.Find(StringDecryptor.ResolveText272("#~@g0FfiSkM7IwFJij4IDE1fi8~#")).transform;
		Text topText = myTrans.Find (StringDecryptor.ResolveText272 ("#~@g0FwB322#")).GetComponent<Text> ();
		GameObject leftGO = myTrans.Find (StringDecryptor.ResolveText272 ("#~@g0Fv1WuVy#")).gameObject;
		GameObject rightGO = myTrans.Find (StringDecryptor.ResolveText272 ("#~@g0Fv1WuVg#")).gameObject;
		GameObject backBtnGO = myTrans.Find (StringDecryptor.ResolveText272 ("#~@g0F<EIX>#")).gameObject;
		Image myImage = myTrans.Find (StringDecryptor.ResolveText272 ("#~@g0FlDLj#")).GetComponent<Image> ();
		// Input mode switches to the big result view, and any other mode switches back to input.
		// Both branches recompute, so the shown result always reflects the current inputs.
		if (myMode == ViewMode.InputData) {
			myMode = ViewMode.BigResultOutput;
			leftGO.SetActive (false);
			rightGO.SetActive (true);
			topText.gameObject.SetActive (true);
			myImage.sprite = Helpers.LoadSpriteFromResources (StringDecryptor.ResolveText272 ("#~@g0FSRJ3WQhwMF#"));
			UpdateResultText ();
			// Must run after UpdateResultText, because that call replaces myCalculateSetting with
			// freshly parsed and calculated values.
			topText.text = Helpers.JoinWithSeparator (myCalculateSetting.resultOutput ());
		} else {
			myMode = ViewMode.InputData;
			rightGO.SetActive (false);
			leftGO.SetActive (true);
			topText.gameObject.SetActive (false);
			myImage.sprite = Helpers.LoadSpriteFromResources (StringDecryptor.ResolveText272 ("#~@g0FWRJ3WQhwMF#"));
			UpdateResultText ();
		}
	}
	public void ToggleResultPanel()
	{
		ToggleResultView ();
	}

	/// <summary>
	/// Returns true only when a stored key exists, a six-character value built from the device
	/// identifier and the stored string and int matches characters 2 to 7 of the registration code,
	/// and RegistrationValidator accepts it. Any exception, such as a string too short for a
	/// Substring call, falls through to false.
	/// </summary>
	bool isRight()
	{
		try
		{
			string key = StringDecryptor.ResolveText397 ("#~@g0FMGc~@OMHT24OxE4#");
			if (ObscuredPrefs.HasKey (key))
			{
				string registerdCode = AppSettings.registrationCode;
				string Salt = SystemInfo.deviceUniqueIdentifier.ToLower () .Substring (8, 1) +
					ObscuredPrefs.GetString (key, "") [3].ToString () +
					SystemInfo.deviceUniqueIdentifier.ToUpper () .Substring (3, 1) +
					ObscuredPrefs.GetInt (key, 0).ToString () .Substring (0, 1) +
					ObscuredPrefs.GetInt (key, 0).ToString () .Substring(ObscuredPrefs.GetInt (key, 0).ToString () .Length-1,1) +
					SystemInfo.deviceUniqueIdentifier.ToLower () .Substring (0, 1);
				if (registerdCode.Substring (2, 6) == Salt && RegistrationValidator.Verify (key, registerdCode, ObscuredPrefs.GetString (key, "")))
				{
					return true;
				}
			}
		}
		catch (Exception) 
		{
		}
		return false;
	}

	/// <summary>
	/// In input mode this leaves the screen after storing nodeID in MainManager. In result mode it
	/// only toggles back to input.
	/// </summary>
	public void OnBackClicked()
	{
		//自动返回上一计算方式界面
		if (myMode == ViewMode.InputData)
		{
			//如果是输入模式,则直接返回上一界面
			MainManager.nodeID = nodeID;
			SceneManager.LoadScene (StringDecryptor.ResolveText188 ("#~@g0FfyW+~#"));
		}
		else
		{
			ToggleResultView ();
		}
	}
	public void OnBackPressed()
	{
		OnBackClicked ();
	}
	/// <summary>
	/// Does nothing; OnSceneBuilt forwards here.
	/// </summary>
	public void EmptyAction()
	{
	}
	public void EmptyHandler()
	{
	}
	//设定Set和Get方法
	public string typeStr{
		// typeStr and ElementType both read and write nowType, and spriteStr and SpriteName both
		// wrap spriteName, so each pair is interchangeable.
		get
		{ 
			return nowType; 
		}
		set{ 
			nowType = value; 
		}
	}
	public string ElementType{
		get
		{ 
			return nowType; 
		}
		set{ 
			nowType = value; 
		}
	}
	public string spriteStr{ 
		get{ 
			return spriteName; 
		}
		set{ 
			spriteName = value; 
		}
	}
	public string SpriteName{ 
		get{ 
			return spriteName; 
		}
		set{ 
			spriteName = value; 
		}
	}
	public ViewMode mode{ 
		get{ 
			return myMode; 
		}
		set{ 
			myMode = value; 
		}
	}
	public List<GameObject> selectedItems{ 
		get{ 
			return mySelectedItems; 
		}
		set{ 
			mySelectedItems = value; 
		}
	}
	/// <summary>
	/// These explicit members only forward to the public methods of this class.
	/// </summary>
	void FileSaveTarget.SaveFileAs(string n) { SaveXmlWithName (n); }
	void ClickRelay.OnBackButtonClicked() { OnBackClicked (); }
	void RefreshComponent.OnSceneBuilt() { EmptyAction (); }
	void RefreshComponent.OnCalculateClicked() { UpdateResultText (); }
	void SpriteButton.OnToggleViewClicked() { ToggleResultView (); }

	//控制输入元素的显示
	void OnShearSpanCaseChanged(int  num)
	{
		// Shows the extra fields that ReadInputs parses for each shear-span case: 0 shows items 14
		// and 20, 1 shows item 9, 2 shows none, 3 shows item 10, and 4 shows items 15 and 21. Any
		// other index leaves visibility unchanged.
		switch (num) {
		case 0:
			items [14].SetActive (true);
			items [20].SetActive (true);
			items [9].SetActive (false);
			items [10].SetActive (false);
			items [15].SetActive (false);
			items [21].SetActive (false);
			break;
		case 1:
			items [14].SetActive (false);
			items [20].SetActive (false);
			items [9].SetActive (true);
			items [10].SetActive (false);
			items [15].SetActive (false);
			items [21].SetActive (false);
			break;
		case 2:
			items [14].SetActive (false);
			items [20].SetActive (false);
			items [9].SetActive (false);
			items [10].SetActive (false);
			items [15].SetActive (false);
			items [21].SetActive (false);
			break;
		case 3:
			items [14].SetActive (false);
			items [20].SetActive (false);
			items [9].SetActive (false);
			items [10].SetActive (true);
			items [15].SetActive (false);
			items [21].SetActive (false);
			break;
		case 4:
			items [14].SetActive (false);
			items [20].SetActive (false);
			items [9].SetActive (false);
			items [10].SetActive (false);
			items [15].SetActive (true);
			items [21].SetActive (true);
			break;
		default:
			break;
		}
	}
	void clickShowUnit(bool  _bool)
	{
		// The global setting is stored first and then applied to every item, so screens opened
		// later also pick it up.
		AppSettings.isShowUnit = _bool;
		foreach(UiItem item in items)
		{
			item.SetUnitLabelVisible (_bool);
		}
		new ToastMessage(StringDecryptor.ResolveText82("#~@g0FPhLy4p7gicj9fX18E7PpJqeoN14=#~"),false);
	}

	void OnConcreteGradeChanged(int p_type)
	{
		// Only selection 14 reveals the three custom concrete fields, items 26 to 28, which
		// ReadInputs parses into CustomFc66, CustomFt66 and CustomEc66.
		if (p_type == 14) {
			items [26].SetActive (true);
			items [27].SetActive (true);
			items [28].SetActive (true);
		} else {
			items [26].SetActive (false);
			items [27].SetActive (false);
			items [28].SetActive (false);
		}
	}


	//快捷保存
	public void SaveXmlWithName (string _str)
	{
		//创建xml文件
		XmlDocument myXmlDoc=new XmlDocument();

		// ToFileTime gives 100-nanosecond ticks since 1601 as a long, so two saves in the same
		// session get different file names and nothing is overwritten.
		string fileTime = DateTime.Now.ToFileTime().ToString();
		//文件存放地址,以创建时间为文件名
		string fileAddress=Application.persistentDataPath+StringDecryptor.ResolveText67("#~@g0Fv0tWrlwMF2Nw#")+nodeID+StringDecryptor.ResolveText67("7w==")+fileTime+StringDecryptor.ResolveText67("#~@g0Fv0tWrlwMF3ctg==#~");

		//创建根节点
		XmlElement newNode = myXmlDoc.CreateElement (StringDecryptor.ResolveText67 ("#~@g0FfW25<rBFTojS5k#"));

		// An empty name falls back to nowType, so the attribute is never blank unless nowType
		// itself is.
		if (_str != "") {
			newNode.SetAttribute (StringDecryptor.ResolveText67 ("h2lsZU5hbWU="), _str);
		} else {
			newNode.SetAttribute (StringDecryptor.ResolveText67 ("h2lsZU5hbWU="), nowType);
		}

		newNode.SetAttribute (StringDecryptor.ResolveText67 ("#~@g0Fy0t+#"), nodeID);
		newNode.SetAttribute (StringDecryptor.ResolveText67 ("#~@g0Fy0t~@d2Rvd9#"), nowType);
		newNode.SetAttribute (StringDecryptor.ResolveText67 ("knByaXRlU3Ry"), spriteName);
		newNode.SetAttribute (StringDecryptor.ResolveText67 ("hWF0ZQ=="), fileTime);
		myXmlDoc.AppendChild (newNode);

		//创建节点

		foreach (UiItem item in items) {
			XmlElement childItemNode = myXmlDoc.CreateElement (StringDecryptor.ResolveText67 ("#~@g0FgW25<TlBvaW50Tm9kZQ==#~"));
			newNode.AppendChild (item.SaveToXml (childItemNode));
		}
		//保存节点

		myXmlDoc.Save (fileAddress);
		new ToastMessage(StringDecryptor.ResolveText67("#~@g0FLhLy4o6t+icj9fX18E7PpJqeoN14=#~"),false);
	}
	/// <summary>
	/// Writes exactly the same file and attributes as SaveXmlWithName.
	/// </summary>
	public void SaveXml (string _str)
	{
		//创建xml文件
		XmlDocument myXmlDoc=new XmlDocument();

		string fileTime = DateTime.Now.ToFileTime().ToString();
		//文件存放地址,以创建时间为文件名
		string fileAddress=Application.persistentDataPath+StringDecryptor.ResolveText67("#~@g0Fv0tWrlwMF2Nw#")+nodeID+StringDecryptor.ResolveText67("7w==")+fileTime+StringDecryptor.ResolveText67("#~@g0Fv0tWrlwMF3ctg==#~");

		//创建根节点
		XmlElement newNode = myXmlDoc.CreateElement (StringDecryptor.ResolveText67 ("#~@g0FfW25<rBFTojS5k#"));

		if (_str != "") {
			newNode.SetAttribute (StringDecryptor.ResolveText67 ("h2lsZU5hbWU="), _str);
		} else {
			newNode.SetAttribute (StringDecryptor.ResolveText67 ("h2lsZU5hbWU="), nowType);
		}

		newNode.SetAttribute (StringDecryptor.ResolveText67 ("#~@g0Fy0t+#"), nodeID);
		newNode.SetAttribute (StringDecryptor.ResolveText67 ("#~@g0Fy0t~@d2Rvd9#"), nowType);
		newNode.SetAttribute (StringDecryptor.ResolveText67 ("knByaXRlU3Ry"), spriteName);
		newNode.SetAttribute (StringDecryptor.ResolveText67 ("hWF0ZQ=="), fileTime);
		myXmlDoc.AppendChild (newNode);

		//创建节点

		foreach (UiItem item in items) {
			XmlElement childItemNode = myXmlDoc.CreateElement (StringDecryptor.ResolveText67 ("#~@g0FgW25<TlBvaW50Tm9kZQ==#~"));
			newNode.AppendChild (item.SaveToXml (childItemNode));
		}
		//保存节点

		myXmlDoc.Save (fileAddress);
		new ToastMessage(StringDecryptor.ResolveText67("#~@g0FLhLy4o6t+icj9fX18E7PpJqeoN14=#~"),false);
	}



	/// <summary>
	/// Node i is applied to item i, so the file must hold no more children than there are items.
	/// </summary>
	void readData(XmlNodeList _nodeList)
	{
		int i;
		int nodeListCount = _nodeList.Count;
		for (i = 0; i < nodeListCount; i++) {
			items [i].ApplyXmlValue (_nodeList [i]);
		}
		// Re-runs the three visibility handlers so that the shown fields match the loaded
		// selections. On first load the listeners are not yet attached when this runs.
		OnShearSpanCaseChanged (items[8].selectedIndex);
		OnConcreteGradeChanged (items [25].selectedIndex);
		OnStirrupGradeChanged (items [29].selectedIndex);
		new ToastMessage(StringDecryptor.ResolveText259("#~@g0FLxbX6NRAhj4+Xh5kh8+Xx6kZQ==#~"),false);
	}
	public void LoadSettingsFromPath (string _url)
	{
		// An empty path means there is no saved file to open, so defaults from a fresh
		// CalculateResult are used instead.
		if (_url == "")
		{
			initalizeValue ();
		} else {
			XmlDocument myXmlDoc = new XmlDocument ();
			// With no resolver, loading the document never fetches external DTDs or entities.
			myXmlDoc.XmlResolver = null;
			string fileAddress = Application.persistentDataPath + StringDecryptor.ResolveText259 ("#~@g0Fv0tWrlwMF2Nw#")+_url;

			myXmlDoc.Load (fileAddress);
			// Children of the root element come back in saved order and drive readData by index.
			XmlNodeList nodeList = myXmlDoc.SelectSingleNode (StringDecryptor.ResolveText259 ("#~@g0FfW25<rBFTojS5k#")).ChildNodes;
			readData (nodeList);

		}
	}
	public void LoadSettingsFile (string _url)
	{
		LoadSettingsFromPath (_url);
	}
	//计算
	public  void UpdateResultText()
	{
		string a3 = "";
		bool isRight = true;
		// Parsing fails softly: fields that do not parse are set to 0 by TryParse, a toast warns,
		// and the calculation still runs on the values obtained.
		myCalculateSetting = ReadInputs (out isRight);
		if (!isRight) {
			new ToastMessage(StringDecryptor.ResolveText213("#~@g0FLheXFjwI=#~"),true);
		}
		myCalculateSetting.calculation ();
		a3 = Helpers.JoinWithSeparator (myCalculateSetting.simpleResultOutput ());

		// The text is cleared first so that the DOTween typewriter animation writes the new result
		// from empty over one second.
		resultTxt.text = "";
		resultTxt.DOText (a3.ToString (), 1f);
	}
	public void CalculateAndDisplay()
	{
		UpdateResultText ();
	}
	//初始化界面数据
	void initalizeValue()
	{
		// Defaults come from a fresh CalculateResult. Selections are set to 0 for shear span, 3
		// for concrete and 0 for stirrup, each with a matching label. Items that are not listed
		// are not touched here.
		CalculateResult initalizeResult = new CalculateResult ();

		items [2].value = initalizeResult.N.ToString ();
		items [5].value = initalizeResult.b.ToString ();
		items [6].value = initalizeResult.h.ToString ();
		items [7].value = initalizeResult.MinStirrupRatio.ToString ();
		items [8].selectedIndex = 0;
		items [8].value = StringDecryptor.ResolveText121 ("DqGG5p625p+x");
		items [9].value = initalizeResult.Hn.ToString ();
		items [10].value = initalizeResult.a.ToString ();
		items [13].value = initalizeResult.Vx.ToString ();
		items [14].value = initalizeResult.Mx.ToString ();
		items [15].value = initalizeResult.lambdaX.ToString ();
		items [16].value = initalizeResult.CoverDistanceX.ToString ();
		items [19].value = initalizeResult.Vy.ToString ();
		items [20].value = initalizeResult.My.ToString ();
		items [21].value = initalizeResult.lambdaY.ToString ();
		items [22].value = initalizeResult.CoverDistanceY.ToString ();
		items [25].selectedIndex=3;
		items [25].value = StringDecryptor.ResolveText121 ("qzMw");
		items [26].value = initalizeResult.fc.ToString ();
		items [27].value = initalizeResult.ft.ToString ();
		items [28].value = initalizeResult.Ec.ToString ();
		items [29].selectedIndex=0;
		items [29].value = StringDecryptor.ResolveText121 ("oFBCMzAw");
		items [30].value  = initalizeResult.fyv.ToString ();
	}


	//开始时调整界面
	void Start ()
	{
		// nodeID must be set before the asset load, because the asset path and later save names
		// are built from it.
		Analytics.Event (StringDecryptor.ResolveText23 ("ozY="));
		nodeID = StringDecryptor.ResolveText23 ("ozY=");
		Transform myBigOutPutTranform=GameObject.Find (StringDecryptor.ResolveText23 ("#~@g0F<xcyE+b+5+>")).transform;
		resultTxt = myBigOutPutTranform.Find (StringDecryptor.ResolveText23 ("#~@g0FwB322#")).GetComponent<Text> ();
		items=SceneBuilder.BuildSceneFromAsset (StringDecryptor.ResolveText23 ("zW1scy8=") + nodeID, this);

		items [7].SetTitleText (StringDecryptor.ResolveText23 ("#~@g0FwPk4ySM=SPk4SMrK#"));
		items [9].SetTitleText (StringDecryptor.ResolveText23 ("#~@g0FwPk4ySM=SPk4SM0ZI=#"));
		items [13].SetTitleText (StringDecryptor.ResolveText23 ("#~@g0FwPk4ySM=SPk4SMuL4=#"));
		items [14].SetTitleText (StringDecryptor.ResolveText23 ("#~@g0FwPk4ySM=SPk4SMvg==#"));
		items [14].ResetState ();
		items [15].SetTitleText (StringDecryptor.ResolveText23 ("#~@g0FwPk4ySM=SPk4SMvA==#"));
		items [16].SetTitleText (StringDecryptor.ResolveText23 ("#~@g0FwPk4ySM=SPk4SM0tQ=#"));
		items [19].SetTitleText (StringDecryptor.ResolveText23 ("#~@g0FwPk4ySM=SPk4SM0tE=#"));
		items [20].SetTitleText (StringDecryptor.ResolveText23 ("#~@g0FwPk4ySM=SPk4SM0dQ=#"));
		items [20].ResetState ();
		items [21].SetTitleText (StringDecryptor.ResolveText23 ("#~@g0FwPk4ySM=SPk4SM0dE=#"));
		items [22].SetTitleText (StringDecryptor.ResolveText23 ("#~@g0FwPk4ySM=SPk4SM0bw=#"));
		items [28].SetTitleText (StringDecryptor.ResolveText23 ("#~@g0FwPk4ySM=SPk4SM0pA=#"));
		// These start hidden to match the default selections. Shear case 0 shows only items 14 and
		// 20, concrete index 3 is not 14, and stirrup index 0 is not 4, so none of these fields
		// should appear.
		items [9].SetActive (false);
		items [10].SetActive (false);
		items [15].SetActive (false);
		items [21].SetActive (false);
		items [26].SetActive (false);
		items [27].SetActive (false);
		items [28].SetActive (false);
		items [30].SetActive (false);

		// AppSettings.StatusText is the saved file to open, or empty for defaults. It loads before
		// the listeners are attached, and readData then applies visibility itself.
		LoadSettingsFromPath (AppSettings.StatusText);
		items [8].AddIndexChangedListener (OnShearSpanCaseChanged);
		items [25].AddIndexChangedListener (OnConcreteGradeChanged);
		items [29].AddIndexChangedListener (OnStirrupGradeChanged);

		popContainerItems = PopContainerBuilder.LoadItems (StringDecryptor.ResolveText23 ("zW1scy8=") + nodeID);
		popContainerItems [0].setElement (AppSettings.isShowUnit);
		popContainerItems [0].addListener (clickShowUnit);
		popContainerItems [1].setElement ("" + AppSettings.Decimal);
		popContainerItems [1].addListener (clickShowDecimal);
		// A factor of exactly 1.0 shows a fixed resolved label rather than the float's own
		// formatting.
		if (AppSettings.SafetyFactor == 1.0f) {
			popContainerItems [2].setElement (StringDecryptor.ResolveText23 ("pC4w"));
		} else {
			popContainerItems [2].setElement ("" + AppSettings.SafetyFactor);
		}
		popContainerItems [2].addListener (clickSafetyFactor);
		popContainerItems [3].addListener (ShowNavigationDialog);
		popContainerItems [4].addListener (CopyResult);
	
	}
	void clickShowDecimal(string str)
	{
		int my_int = 0;
		// Text that is not an integer is ignored silently. An integer outside 0 to 10, for example
		// 12, shows a toast and resets the field to the current AppSettings.Decimal.
		if (int.TryParse (str, out my_int)) 
		{
			if (my_int >= 0 && my_int <= 10) {
				AppSettings.Decimal = my_int;
				new ToastMessage (StringDecryptor.ResolveText232 ("#~@g0FLh5<6LteP7k=#~") + my_int +
				StringDecryptor.ResolveText232 ("#~@g0FLh5<6LteP7k=#~"), false);
			} else {
				new ToastMessage(StringDecryptor.ResolveText232("#~@g0FLke+haE+q6zk=#~"),true);
				popContainerItems [1].setElement ("" + AppSettings.Decimal);
			}
		}
	}
	void clickSafetyFactor(string str)
	{
		float my_float = 0f;
		// Only values above zero are accepted. Entering 0 or -1.5 shows a toast and restores the
		// current factor, while non-numeric text is ignored.
		if (float.TryParse (str, out my_float)) 
		{
			if (my_float > 0f) {
				AppSettings.SafetyFactor = my_float;
				new ToastMessage (StringDecryptor.ResolveText173 ("#~@g0FLRYkrkiE+vqw=#~"), false);
			} else {
				new ToastMessage (StringDecryptor.ResolveText173("#~@g0FLyJ87Ck7w7i0pIGxF7Z~@X8fw==#~"), true);
				popContainerItems [2].setElement ("" + AppSettings.SafetyFactor);
			}
		}
	}


	void OnStirrupGradeChanged(int _p_type)
	{
		// Only stirrup selection 4 reveals item 30, the custom fyv field.
		if (_p_type == 4) {
			items [30].SetActive (true);
		} else {
			items [30].SetActive (false);
		}
	}
	void ShowNavigationDialog()
	{
		Dialog brige1 = new Dialog (StringDecryptor.ResolveText402 ("#~@g0FoyEyNTU1ZN9oR4VhE+fn#"), true);
		// The helper statics are set before the scene load so that they are in place when the new
		// scene starts.
		brige1.AddSecondaryListener (() =>
		{
			GameManagerHelper.ScriptName = StringDecryptor.ResolveText507 ("#~@g0FfzEwMTY9#");
			GameManagerHelper.CurrentName = StringDecryptor.ResolveText507 ("XDExNg==");
			GameManagerHelper.codePage = StringDecryptor.ResolveText507 ("XDIz");
			SceneManager.LoadScene (StringDecryptor.ResolveText507 ("#~@g0FfzEwMTY9#"));
		});
	}
	void CopyResult()
	{
		// A registered user can copy only from the big result view, and any other mode just shows
		// a toast. An unregistered senior account gets a dialog that opens the terms panel, and
		// everyone else gets the purchase panel.
		if (isRight ())
		{
			if (myMode == ViewMode.BigResultOutput)
			{
				GUIUtility.systemCopyBuffer = GameObject.Find (StringDecryptor.ResolveText469 ("")).transform.Find (StringDecryptor.ResolveText469 ("")).GetComponent<Text> ().text;
				new ToastMessage (StringDecryptor.ResolveText469 (""), false);
			}
			else
			{
				new ToastMessage (StringDecryptor.ResolveText469 (""), true);
			}
		}
		else if (AppSettings.isSeniorAccount)
		{
			Dialog brige1 = new Dialog (true);
			brige1.SetTitleAndLabels (StringDecryptor.ResolveText469 (""), StringDecryptor.ResolveText469 (""));
			brige1.EnableTitleAutoFit ();
			brige1.AddPrimaryListener (() => MainManager.mainManager.ShowTermsPanel ());
		}
		else
		{
			GameObject.Find (StringDecryptor.ResolveText469 ("")).GetComponent<MusicManager> ().RefreshPurchaseContainerAlt ();
		}
	}
	/// <summary>
	/// Starts from CalculateResult defaults. Any field that fails to parse becomes 0 and clears
	/// isRight0, so the caller can warn but still get a complete object.
	/// </summary>
	BasicClass ReadInputs(out bool isRight0)
	{
		isRight0 = true;

		CalculateResult myCalculateSetting = new CalculateResult ();

		if (!double.TryParse (items [2].value, out myCalculateSetting.N))
		{
			isRight0 = false;
		}


		if (!double.TryParse (items [5].value, out myCalculateSetting.b))
		{
			isRight0 = false;
		}



		if (!double.TryParse (items [6].value, out myCalculateSetting.h))
		{
			isRight0 = false;
		}



		if (!double.TryParse (items [7].value, out myCalculateSetting.MinStirrupRatio))
		{
			isRight0 = false;
		}
		// The non-short-circuit | operator makes all four TryParse calls run, so every out field
		// is assigned even when an earlier one fails.
		if (!double.TryParse (items [13].value, out myCalculateSetting.Vx) | !double.TryParse (items [16].value, out myCalculateSetting.CoverDistanceX)
			| !double.TryParse (items [19].value, out myCalculateSetting.Vy) | !double.TryParse (items [22].value, out myCalculateSetting.CoverDistanceY))
		{
			isRight0 = false;
		}
		// The selected index is cast directly to OptionGroup, so the dropdown order must match the
		// enum order.
		myCalculateSetting.ShearSpanCase = (CalculateResult.OptionGroup)items [8].selectedIndex;
		// The parsed fields follow OnShearSpanCaseChanged. Case 2 needs no extra input, and the
		// other cases parse only the fields that are currently visible.
		switch (items [8].selectedIndex) {
		case 0:
			if (!double.TryParse (items [14].value, out myCalculateSetting.Mx))
			{
				isRight0 = false;
			}
			if (!double.TryParse (items [20].value,out myCalculateSetting.My))
			{
				isRight0 = false;
			}
			break;
		case 1:
			if (!double.TryParse (items [9].value, out myCalculateSetting.Hn))
			{
				isRight0 = false;
			}
			break;
		case 3:
			if (!double.TryParse (items [10].value, out myCalculateSetting.a))
			{
				isRight0 = false;
			}
			break;
		case 4:
			if (!double.TryParse(items[15].value, out myCalculateSetting.lambdaX))
			{
					isRight0 = false;
			}
			if (!double.TryParse(items[21].value, out myCalculateSetting.lambdaY))
			{
					isRight0 = false;
			}
			break;
	}
		myCalculateSetting.ConcreteOptions=new SecondaryOptions (items [25].selectedIndex);
		// The custom concrete values are read when the label matches this resolved text, not by
		// checking index 14 as the visibility handler does.
		if (items [25].value ==StringDecryptor.ResolveText246 ("#~@g0FwcMyg5g==#~")) {
			if (!double.TryParse (items [26].value, out myCalculateSetting.ConcreteOptions.CustomFc66))
			{
				isRight0 = false;
			}
			if (!double.TryParse (items [27].value, out myCalculateSetting.ConcreteOptions.CustomFt66))
			{
				isRight0 = false;
			}
			if (!double.TryParse (items [28].value, out myCalculateSetting.ConcreteOptions.CustomEc66))
			{
				isRight0 = false;
			}
		}
		myCalculateSetting.StirrupOptions=new ExtraOptions (items [29].selectedIndex);
		// The stirrup check compares the label against the same resolved text as the concrete
		// check, not against index 4.
		if (items [29].value == StringDecryptor.ResolveText246 ("#~@g0FwcMyg5g==#~")) {
			if (!double.TryParse (items [30].value, out myCalculateSetting.StirrupOptions.CustomFyv66))
			{
				isRight0 = false;
			}
		}
		
		return myCalculateSetting;
	}
}
