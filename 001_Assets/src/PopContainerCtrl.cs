/*
 * Closes a popup when the left mouse button is released outside it. Each frame it checks for the
 * release, raycasts every UI element under the pointer, and deactivates its own GameObject unless
 * one hit carries the PopBlock tag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Obfuscator;

[Obfuscation(Exclude = true)]
public class PopContainerCtrl : MonoBehaviour {

    // Update is called once per frame
    void Update () {

        if(Input.GetMouseButtonUp(0)) {//等待用户操作

            bool isOverPopBlock = IsPointerOverPopBlock();
            if(!isOverPopBlock) this.gameObject.SetActive(false);

        }
    }

    bool IsPointerOverPopBlock() {
        PointerEventData eventDat = new PointerEventData(EventSystem.current);
        eventDat.position = Input.mousePosition;

        List<RaycastResult> resultList = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDat, resultList);
        if (resultList.Count > 0) {

            for (int i = 0; i < resultList.Count; ++i) {

                // Any hit in the raycast results counts, not only the topmost one.
                if (resultList[i].gameObject.tag == "PopBlock") {//判断点击的是不是Pop~Container
                    return true;
                }

            }
        }
        return false;
    }
}
