using UnityEngine;

/// <summary>
/// Plays its clip through the effects AudioSource, so that the effects volume applies.
/// </summary>
public class Sounds : MonoBehaviour {
	public AudioClip audioClip;

	public void play() {
		globalVar.mySudoku.GetComponent<optionVar>().audioEffect.PlayOneShot(audioClip);
	}
}
