using UnityEngine;

public class AdController : MonoBehaviour {
	
	//Android
	private static AndroidJavaObject _jo;
	
	static AdController() {
		#if UNITY_ANDROID
		if (Application.platform != RuntimePlatform.Android)
						return;
		if (!PlayerPrefs.HasKey ("AdBuy")) {
			using (var pluginClass = new AndroidJavaClass("com.daltarix.admodule.AdModulePlugin")) {_jo = pluginClass.CallStatic<AndroidJavaObject>("instance");}
			Hide();
		}
		#endif
	}
	
	public static void Show()
	{
		#if UNITY_ANDROID
		if (Application.platform != RuntimePlatform.Android)
						return;
		if (!PlayerPrefs.HasKey ("AdBuy") && PlayerPrefs.HasKey("TutorialLevel")) {
						if (_jo != null)
				_jo.Call ("show");
		}
		#endif
	}
	
	public static void Hide()
	{
		#if UNITY_ANDROID
		if (Application.platform != RuntimePlatform.Android)
						return;
		if (!PlayerPrefs.HasKey ("AdBuy")) {
				if (_jo != null)
			_jo.Call ("hide");
		}
		#endif
	}
}
