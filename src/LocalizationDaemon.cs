using UnityEngine;

public class LocalizationDaemon : MonoBehaviour {

	void Awake ()
	{
		// Enum name such as "English" is passed as the language key.
		string unityLang = Application.systemLanguage.ToString(); // capture system language

		// Done in Awake so the language is set before any Start runs.
		LocalizationService.ChangeLanguage(unityLang); // Change Language for the intro Menu
		Debug.Log("Unity System Language: "+unityLang);

	}
}
