using UnityEngine;


/// <summary>
/// this script control about that. Check filling for Sudoku's Square(9 cells), Row(9 cells) and Column(9 cells)
/// </summary>
public class CheckFilled : MonoBehaviour 
{
	private FieldSudoku _fieldObj;

    /// <summary>
    /// FieldSudoku must be on the same object.
    /// </summary>
    void Awake()
    {
        _fieldObj = GetComponent<FieldSudoku>();
    }
	
	/// <summary>
	/// Verified. Row contain full of values or no
	/// </summary>
	public bool rowIsFilled(int Row, int Column)
	{				
		for(int i = 0; i < 9; i++)
		{			
			// -1 marks an empty cell; the Column argument is unused here.
			if(_fieldObj.currentCells[Row][i] == -1)
				return false;
		}
		return true;
	}
	
	/// <summary>
	/// Verified. Column contain full of values or no
	/// </summary>
	public bool columnIsFilled(int Row, int Column)
	{	
		for(int i = 0; i < 9; i++)
		{					
			if(_fieldObj.currentCells[i][Column] == -1)
				return false;
		}
		return true;
	}
	
	/// <summary>
	/// Verified. Square contain full of values or no
	/// </summary>
	public bool squareIsFilled(int Row, int Column)
	{
		// Row - Row % 3 is the block's first row; row 7 scans rows 6 to 8.
		for(int i = Row - Row % 3; i < Row - Row % 3 + 3; i++)
		{
			for(int j = Column - Column % 3; j < Column - Column % 3 + 3; j++)
			{
				if(_fieldObj.currentCells[i][j] == -1)
					return false;
			}
		}	
		return true;
	}
}
