/*
 * Holds menu handlers that load a scene through the shared loading screen, unpausing time and
 * audio as well. OneTime must start true, and each handler clears it, so only the first call on an
 * instance loads anything. Garage also calls AndroidModel.AdShowVideoAd.
 */
using UnityEngine;

public class LoadedLevel : MonoBehaviour {
	public bool OneTime;
	public void RestartGame () {
		if (OneTime) {
			// Reloads whichever scene is currently loaded.
			Loading.GameLoading(Application.loadedLevelName);
			Time.timeScale = 1;
			AudioListener.pause = false;
			OneTime = false;
		}
	}
	public void Garage () {
		if (OneTime) {
			Loading.GameLoading("Garage");
			Time.timeScale = 1;
			AudioListener.pause = false;
			OneTime = false;
			AndroidModel.AdShowVideoAd();
		}
	}
	public void City () {
		if (OneTime) {
			Loading.GameLoading("City");
			Time.timeScale = 1;
			AudioListener.pause = false;
			OneTime = false;
		}
	}
	public void Valley () {
		if (OneTime) {
			Loading.GameLoading("Valley");
			Time.timeScale = 1;
			AudioListener.pause = false;
			OneTime = false;
		}
	}
	public void Snowy () {
		if (OneTime) {
			Loading.GameLoading("Snowy");
			Time.timeScale = 1;
			AudioListener.pause = false;
			OneTime = false;
		}
	}
	public void Desert () {
		if (OneTime) {
			Loading.GameLoading("Desert");
			Time.timeScale = 1;
			AudioListener.pause = false;
			OneTime = false;
		}
	}
	public void Arena () {
		if (OneTime) {
			Loading.GameLoading("Arena");
			Time.timeScale = 1;
			AudioListener.pause = false;
			OneTime = false;
		}
	}
	public void Exit () {
		// Exit does not check OneTime, so it works after another handler has already run.
		Application.Quit();
	}
}
