using UnityEngine;

public class OpenMenu : MonoBehaviour {

	public GameObject openMenu; //показываемое меню
	public GameObject dontClosed;
	
	void OnClick() {//обработчик события OnClick
		// Only active objects are found, and the list is taken before openMenu is activated.
		GameObject[] menues = GameObject.FindGameObjectsWithTag ("Menu");
		
	
		if ((openMenu)) {//проверяем имеем ли мы что то в openMenu
			NGUITools.SetActive(openMenu,true);//передаем управление в NGUI метод который виден в классе
		}
		// Every found menu is closed except the target and dontClosed.
		foreach (GameObject menu in menues) {
						if (openMenu != menu && dontClosed != menu)
								NGUITools.SetActive (menu, false);
		}
	}
}
