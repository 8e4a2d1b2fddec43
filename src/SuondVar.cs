/*
 * Holds the audio clips for pen, pencil, cell selection and error sounds.
 */
using UnityEngine;


public class suondVar : MonoBehaviour {
	public AudioClip writePen;
	public AudioClip writePencil;
	public AudioClip selectCell;
	public AudioClip errorMove;
	public AudioClip errorFail;
}
