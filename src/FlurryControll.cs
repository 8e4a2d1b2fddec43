/*
 * Turns a difficulty name into the matching Flurry begin or end event, so each of the five levels
 * is counted on its own; any other name, including a different letter case, sends nothing.
 */
using UnityEngine;

public class FlurryControll 
{
    public void beginGame(string difficult, bool isResume)
    {
        // A resumed game sends no begin event, so only fresh starts are counted.
        if (isResume)
        {
            return;
        }
        switch (difficult)
        {
            case "Elementary":
                Flurry.EventBeginElementary();
                break;
            case "Easy":
                Flurry.EventBeginEasy();
                break;
            case "Medium":
                Flurry.EventBeginMedium();
                break;
            case "Hard":
                Flurry.EventBeginHard();
                break;
            case "Expert":
                Flurry.EventBeginExpert();
                break;
        }
    }
    /// <summary>
    /// There is no resume check here, so every call with a known name sends an end event.
    /// </summary>
    public void endGame(string difficult)
    {
        switch (difficult)
        {
            case "Elementary":
                Flurry.EventEndElementary();
                break;
            case "Easy":
                Flurry.EventEndEasy();
                break;
            case "Medium":
                Flurry.EventEndMedium();
                break;
            case "Hard":
                Flurry.EventEndHard();
                break;
            case "Expert":
                Flurry.EventEndExpert();
                break;
        }
    }
}
