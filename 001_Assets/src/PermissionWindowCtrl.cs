/*
 * Permission prompt window. Clicking its button hides a child object found by name and hides this
 * window. It then asks Android for each permission in a list, one at a time. After three seconds
 * it generates a registration code through AppSettings and destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Android;
using Obfuscator;
using UnityEngine.EventSystems;
using System.Linq;

[Obfuscation(Exclude = true)]
public class PermissionWindowCtrl : MonoBehaviour {

    public Button btn;

    void destroyWindow() {
        
        AppSettings.GenerateRegistrationCode();
        Destroy(gameObject);
    }

    private void Start() {

        btn.onClick.AddListener(OnClickFunction);

    }

    private void OnClickFunction() {

        GameObject.Find(StringDecryptor.ResolveText222("DmFudmFz")).transform.Find(StringDecryptor.ResolveText222("Dm92ZXI=")).gameObject.SetActive(false);
        this.gameObject.SetActive(false);
        new string[] {

        "android.permission.READ_PHONE_STATE",
        "android.permission.READ_EXTERNAL_STORAGE",
        StringDecryptor.ResolveText222("LG5kcm9pZC5wZXJtaXNzaW9uLkFDQ0VTU19XSUZJX1NUQVRF"),
        "android.permission.ACCESS_NETWORKSTATE",
        "android.permission.WRITE_EXTERNAL_STORAGE"
         }.ToList().ForEach(s => Permission.RequestUserPermission(s));

        // Invoke finds destroyWindow by name, so renaming that method breaks this delayed call.
        Invoke("destroyWindow", 3);

        return;

    }
}
