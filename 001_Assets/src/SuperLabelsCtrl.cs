/*
 * Empty MonoBehaviour with no members; attaching it adds nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Obfuscator;

[Obfuscation(Exclude = true)]
public class SuperLabelsCtrl : MonoBehaviour {

}
