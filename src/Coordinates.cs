using UnityEngine;


/// <summary>
/// this script gets an global index in field from local index 
/// for X and Y axises. Gets X - 0..8(all tiles are counted by the horizontal axis), 
/// gets Y - 0..8(all tiles are counted by the vertical axis)
/// </summary>
[ExecuteInEditMode]
public class Coordinates : MonoBehaviour{	
	private int x;
	private int y;
	private bool isResultX;
	private bool isResultY;
	
	/// <summary>
	/// Axis X. 
	/// </summary>
	public int getX(){
		// Cached after the first call, so later renames are ignored.
		if(isResultX)
		{
			return x;
		}
		// Reads the first character of the parent's and its own name as digits 0..8.
		int squareX = transform.parent.name[0] - '0';
		int tileX = transform.name[0] - '0';
		// Square 4, tile 7 gives x = 1*3 + 2 = 5.
		x = 1 + ((squareX < 3)? (-1) : 0) + ((squareX >= 6)? 1: 0);		
		x = x * 3;
		x = x + 1 + ((tileX < 3)? (-1) : 0) + ((tileX >= 6)? 1: 0);
		isResultX = true;
		return x;
	}
	/// <summary>
	///  Axis Y. 
	/// </summary>
	public int getY(){
		if(isResultY)
		{
			return y;
		}
		int squareY = transform.parent.name[0] - '0';
		int tileY = transform.name[0] - '0';
		// Y uses index mod 3; square 5, tile 1 gives y = 2*3 + 1 = 7.
		y = 1 + (((squareY % 3) == 0)? (-1) : 0) + (((squareY % 3) == 2)? 1: 0);		
		y = y * 3;
		y = y + 1 + (((tileY % 3) == 0)? (-1) : 0) + (((tileY % 3) == 2)? 1: 0);
		isResultY = true;
		return y;
	}
}
