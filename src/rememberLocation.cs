/*
 * Records the local position in Awake and restores it whenever loadPosition is called;
 * savePosition records a new position.
 */
using UnityEngine;

public class rememberLocation : MonoBehaviour 
{
	private Vector3 _position;
	void Awake()
	{
		savePosition();
	}
	
	public void savePosition()
	{
		_position = transform.localPosition;
	}
	
	public void loadPosition()
	{
		transform.localPosition = _position;
	}
}
