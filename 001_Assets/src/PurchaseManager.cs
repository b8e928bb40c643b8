/*
 * Empty MonoBehaviour with no fields or methods; attaching it adds nothing.
 */
using UnityEngine;
using Obfuscator;

[Obfuscation(Exclude = true)]
public class PurchaseManager : MonoBehaviour {

}
