/*
 * Starts the ad manager when the object wakes, then shows a one-time notice about device
 * identifiers and partner data sharing. A PlayerPrefs flag saved when the dialog closes keeps the
 * notice from appearing again. A declined or No answer opens a web page on partner data use.
 */
using System.Collections;
using UnityEngine;

public class eu_bureaucrats : MNFeaturePreview
{
	
	public bool mitexitbutton;
	
	public string appleId = string.Empty;
	public string apdroidAppUrl = string.Empty;
	private bool hatescgedruckt = false;

private string eu_text = "We use device identifiers to personalise content and ads, to provide social media features and to analyse our traffic. We also share such identifiers and other information from your device with our social media, advertising and analytics partners.";

	void Awake()
	{
		print("EUEUEUEUEUEUEUEU0");
		ADSMAN.adsmaninit();
		
			
			// GetInt returns 0 when the key is missing, so the notice shows on first launch.
			if (PlayerPrefs.GetInt("eu_bureaucrats") != 1){
print("EUEUEUEUEUEUEUEU1");
MobileNativeRateUs rate = new MobileNativeRateUs ("EU Cookie Law", eu_text, ">> OK <<", string.Empty, "See details");
			rate.OnComplete += OnRatePopUpClose;
			rate.Start ();

			}
			
			
			
	}

	private void OnPreloaderTimeOut() {
		MNP.HidePreloader ();
	}
	
	
	
	IEnumerator openeuurl() {
		
		
		
		yield return new WaitForSeconds(0.01f);
		
		Application.OpenURL("https://www.google.com/intl/en/policies/privacy/partners/");
	}
	
	
	private void OnRatePopUpClose(MNDialogResult result) {
		
		// The flag is saved before the result is read, so any choice, including declining, counts
		// as seen.
		PlayerPrefs.SetInt("eu_bureaucrats",1);
		//parsing result
		switch(result) {
		case MNDialogResult.RATED:
			Debug.Log ("Rate Option pickied");
			break;
		case MNDialogResult.REMIND:
			Debug.Log ("Remind Option pickied");
			break;
		case MNDialogResult.DECLINED:
			Debug.Log ("Declined Option pickied");
			
			StartCoroutine(openeuurl());
			
			break;
		}
	}
	
	private void OnDialogClose(MNDialogResult result) {
		
		PlayerPrefs.SetInt("eu_bureaucrats",1);
		//parsing result
		switch(result) {
		case MNDialogResult.YES:
			Debug.Log ("Yes button pressed");
			break;
		case MNDialogResult.NO:
			Debug.Log ("No button pressed");
			
			StartCoroutine(openeuurl());
			
			break;
		}
	}
	
	private void OnMessageClose() {
		// Shows a second native message reporting that the first was closed.
		new MobileNativeMessage ("Result", "Message Closed");
	}
}
