/*
 * Blinks a fixed message on this object's Text component, half a second blank and half a second
 * shown, for about five seconds, then leaves the text empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FlashingTextScript : MonoBehaviour
{
		private Text flashingText;

		private string textToFlash = "ATTACH TRACTOR'S FRONT SIDE!";

		private string blankText = string.Empty;

		private string staticText = string.Empty;

		private bool isBlinking = true;

		void Start ()
		{
				flashingText = GetComponent<Text> ();
				// Both coroutines run side by side; StopBlinking ends the loop by clearing
				// isBlinking.
				StartCoroutine (BlinkText ());
				StartCoroutine (StopBlinking ());
		}

		public IEnumerator BlinkText ()
		{
				while (isBlinking) {
						flashingText.text = blankText;
						yield return new WaitForSeconds (0.5f);
						// Without this check, the message would come back if StopBlinking ran
						// during the wait.
						if (isBlinking)
								flashingText.text = textToFlash;
						yield return new WaitForSeconds (0.5f);
				}
		}

		private IEnumerator StopBlinking ()
		{
				yield return new WaitForSeconds (5);
				isBlinking = false;
				flashingText.text = staticText;
		}
}
