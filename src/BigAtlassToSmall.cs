/*
 * Logs the game object's name on Awake, in the editor too, because it runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BigAtlassToSmall : MonoBehaviour {


    public UIAtlas	atl;
    void Awake()
    {
        Debug.Log(name );
    }
}
