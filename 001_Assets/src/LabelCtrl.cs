/*
 * Flashes a UI Text out with DOTween and, once the tween ends, either empties the input field it
 * sits in and shows the text again in grey, or blanks the text and turns it black. Each public
 * method starts the same fade and picks which completion step runs.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LabelCtrl : MonoBehaviour
{
	public void FadeOutThenClearInput() {
		// Four loops of a 0.2 s fade to alpha 0, about 0.8 s in all, run before the completion
		// step.
		GetComponent<Text>().DOFade(0f, 0.2f).SetLoops(4).SetEase(Ease.Linear)
			.OnComplete(ClearInput);
	}

	private void ClearInput() {
		if (KeyboardInputField.isEnabled) {
			KeyboardInputField componentInParent = base.transform.GetComponentInParent<KeyboardInputField>();
			// A Standard content type falls through to the plain InputField path below.
			if (componentInParent != null && componentInParent.contentType != KeyboardInputField.ContentType.Standard) {
				componentInParent.Text = "";
				// The three-argument Color has alpha 1, which undoes the fade.
				GetComponent<Text>().color = new Color(0.6078f, 0.6078f, 0.6078f);
				return;
			}
		}

		InputField componentInParent2 = base.transform.GetComponentInParent<InputField>();
		// With no input field found, nothing is cleared and the text stays at alpha 0.
		if (componentInParent2 != null) {
			componentInParent2.text = "";
			GetComponent<Text>().color = new Color(0.6078f, 0.6078f, 0.6078f);
		}
	}

	public void FadeOutThenResetLabel() {
		GetComponent<Text>().DOFade(0f, 0.2f).SetLoops(4).SetEase(Ease.Linear)
			.OnComplete(ResetLabel);
	}

	private void ResetLabel() {
		GetComponent<Text>().text = "";
		GetComponent<Text>().color = Color.black;
	}

	public void FadeOutThenClearLabel() {
		GetComponent<Text>().DOFade(0f, 0.2f).SetLoops(4).SetEase(Ease.Linear)
			.OnComplete(ResetLabel);
	}

	public void FadeOutThenClearInputField() {
		GetComponent<Text>().DOFade(0f, 0.2f).SetLoops(4).SetEase(Ease.Linear)
			.OnComplete(ClearInput);
	}
}
