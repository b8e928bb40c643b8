using UnityEngine;

/// <summary>
/// 下拉框预制体上的脚本：各选项的说明文字
/// </summary>
public class DropdownCtrl : MonoBehaviour
{
    public string[] optionsHelpsStr;
}
