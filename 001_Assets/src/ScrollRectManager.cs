/*
 * Stores the ScrollRect of the object named StoreContainer in a static field during Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using Obfuscator;

[Obfuscation(Exclude = true)]
public class ScrollRectManager : MonoBehaviour {

    public static ScrollRect scrollRect;

    void Awake() {
        scrollRect = GameObject.Find("StoreContainer").GetComponent<ScrollRect>();
    }
}
