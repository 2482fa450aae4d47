/*
 * Keeps one persistent loading screen, built once from the LoadingLevel resource. It loads a scene
 * asynchronously and shows its progress as a percentage.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
	private static Loading Instance;
	private static GameObject LoadingInstance;
	public Image Sayfa;
	public Text Yazi;
	private AsyncOperation LoadingQuery;
	
	public static void GameLoading(string SceneName){
		if (Instance==null) {
			LoadingInstance = Instantiate(Resources.Load("LoadingLevel")) as GameObject; 
			Instance = LoadingInstance.GetComponent<Loading>();
			DontDestroyOnLoad(LoadingInstance.gameObject);
		}
		Instance.gameObject.SetActive(true);
		Instance.LoadingQuery = Application.LoadLevelAsync(SceneName);
		// Activation stays held back until Update sees the Sayfa image enabled.
		Instance.LoadingQuery.allowSceneActivation = false;

	}

	void Avake(){
		Sayfa.enabled=false;
		Yazi.enabled=false;
	}

	void Update () {
		// Progress times 100 is padded to three digits, so a progress of 0.5 shows "Loading %050".
		Yazi.text="Loading %"+(LoadingQuery.progress*100).ToString("000");
		if(LoadingQuery.isDone){
			gameObject.SetActive(false);
		}else if(Sayfa.enabled){
			LoadingQuery.allowSceneActivation=true;
		}
	}
}
