/*
 * Handles the buttons of the rate prompt through PlayerPrefs.
 */
using UnityEngine;

public class rateit : MonoBehaviour {
	public enum button
	{
		no,
		later,
		rateit
	};
	
	public button buttonControl;
	
    void OnClick ()
	{
		if(buttonControl == rateit.button.no)
		{
			PlayerPrefs.SetInt("RateItWasShowed", 1);
		}
		else if(buttonControl == rateit.button.later)
		{
			// Later moves the next prompt five solved games ahead; for example, 12 solved gives
			// 17, and a missing OverallSolved reads as 0, giving 5.
			int tmp = PlayerPrefs.GetInt("OverallSolved");
			PlayerPrefs.SetInt("GameForShowRateIt", tmp + 5);
		}
		else if(buttonControl == rateit.button.rateit)
		{
			PlayerPrefs.SetInt("RateItWasShowed", 1);
			Application.OpenURL("market://details?id=com.daltarix.sudoku");
		}
	}
}
