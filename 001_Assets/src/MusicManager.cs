/*
 * Opens at most one purchase panel at a time. MusicManager checks the static flag IsPurchaseOn,
 * instantiates the PurchaseContainer prefab under Canvas and calls Show, which records the panel
 * as current and fills its texts from AppSettings. The back button clears current and destroys the
 * panel, so a later request can open a new one.
 */
using InterfaceClass;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 购买入口：在 Canvas 下打开购买面板
/// </summary>
public class MusicManager : MonoBehaviour
{
    public void RefreshPurchaseContainerAlt()
    {
        if (PurchaseContainerCtrl.IsPurchaseOn)
        {
            return;
        }
        GameObject panel = Instantiate(Resources.Load("Prefabs/PurchaseContainer") as GameObject);
        // Passing false keeps the prefab's local layout rather than its world position.
        panel.transform.SetParent(GameObject.Find("Canvas").transform, false);
        panel.GetComponent<PurchaseContainerCtrl>().Show();
    }
}

/// <summary>
/// 购买面板：说明本App尚未激活、价格及激活方式；返回按钮关闭面板（此处不付费）
/// </summary>
public class PurchaseContainerCtrl : MonoBehaviour
{
    private static PurchaseContainerCtrl current;

    public static bool IsPurchaseOn
    {
        get { return current != null; }
    }

    public void Show()
    {
        current = this;
        MultiLabelControl info = new MultiLabelControl(transform.Find("ctn").gameObject);
        info.value = "本App尚未激活，激活后可使用全部功能。";
        info.label2.text = "完整版：" + AppSettings.fullPrice + "元";
        info.label3.text = "注册码：" + AppSettings.registrationCode;
        transform.Find("BackBtn").GetComponent<Button>().onClick.AddListener(OnReturnClicked);
    }

    public void OnReturnClicked()
    {
        current = null;
        Destroy(gameObject);
    }
}
