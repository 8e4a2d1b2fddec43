/*
 * Quit button handler that blacks out the Shadow sprite, hides the PopUp panel and enables the
 * touch blocker. It then quits the application 0.1 seconds later.
 */
using UnityEngine;

public class Quit : MonoBehaviour
{
    public GameObject blocedTouch;
    private void OnDisable()
    {
        // Disabling resets the shared game status that goInQuitPopUp sets.
        globalVar.stGame = statusGame.other;
    }

    private void OnClick()
    {
        Transform shadow = transform.parent.parent.FindChild("Shadow");
        shadow.GetComponent<UISprite>().color = Color.black;
        shadow.GetComponent<UISprite>().alpha = 1f;
        Transform popup = transform.parent.parent.FindChild("PopUp");
        popup.GetComponent<UIPanel>().alpha = 0;
        NGUITools.SetActive(blocedTouch, true);
        Invoke("quit", 0.1f);
    }

    public void goInQuitPopUp()
    {
        globalVar.stGame = statusGame.inQuitPopUp;
    }

    private void quit()
    {
        Application.Quit();
    }
}
