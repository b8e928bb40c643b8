/*
 * Wraps a labelled on/off switch. The Toggle comes from the object behind objTransform itself, the
 * label from a child, and IsOn, ReadIsOn and WriteIsOn all go to Toggle.isOn. Refresh and
 * DimAndLock do the same thing: they grey the label and block user input.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace InterfaceClass
{
    public class ToggleControl : FormItem
    {
        /// <summary>
        /// 标签
        /// </summary>
        public Text label { get { return objTransform.Find(StringDecryptor.DecryptWithKey280("AGFiZWw=")).GetComponent<Text>(); } }

        public Toggle Toggle;

        /// <summary>
        /// 可选按钮
        /// </summary>
        /// <param name="obj">游戏对象</param>
        /// <param name="label">标签文本</param>
        public ToggleControl(GameObject obj, string label) : base(obj)
        {
            Toggle = objTransform.GetComponent<Toggle>();
            this.label.text = label;
        }

        #region 重写父类方法
        /// <summary>
        /// 设置当前物体字体颜色并禁止交互
        /// </summary>
        public override void Refresh()
        {
            label.color = Color.gray;
            // Only user interaction is blocked; code can still set IsOn. Nothing here restores the
            // label colour or interactable.
            Toggle.interactable = false;
        }

        /// <summary>
        /// 设置当前物体字体颜色并禁止交互
        /// </summary>
        public virtual void DimAndLock()
        {
            label.color = Color.gray;
            Toggle.interactable = false;
        }

        //设置为开
        public virtual void WriteIsOn(bool val) { Toggle.isOn = val; }

        /// <summary>
        /// 获取开关状态
        /// </summary>
        public override bool IsOn { get { return Toggle.isOn; } set { Toggle.isOn = value; } }

        public virtual bool ReadIsOn() { return Toggle.isOn; }

        /// <summary>
        /// 设置开关监听
        /// </summary>
        /// <param name="obj"></param>
        public override void AddCheckedListener(UnityAction<bool> obj) { Toggle.onValueChanged.AddListener(obj); }

        /// <summary>
        /// Listeners accumulate, whether added here or through AddCheckedListener. When isOn
        /// changes, by a click or from code, every registered callback runs.
        /// </summary>
        public virtual void RegisterToggleListener(UnityAction<bool> callback) { Toggle.onValueChanged.AddListener(callback); }
        #endregion

        /// <summary>
        /// 标签
        /// </summary>
        public Text FindLabel() { return objTransform.Find(StringDecryptor.DecryptWithKey280("AGFiZWw=")).GetComponent<Text>(); }
    }
}
