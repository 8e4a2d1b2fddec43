/*
 * Holds per-difficulty settings. Each subclass constructor fills in the cell range, the starting
 * score rate and a decrease time. The base class exposes these through virtual getters and can
 * replace the rate from a count of closed cells.
 */
using UnityEngine;



public class DifficultTypes 
{
	
	protected int minCells;
	protected int maxCells;
	protected int ScoreRate;
	protected int DecreaseScoreRateTime;
	
	public virtual int GetMinCells() {
		
		return minCells;
	}
	
	
	public virtual int GetMaxCells() {
		
		return maxCells;
	}
	
	
	// пересчитать значение коээфициента
	public virtual void RecalculateRate(int countCloseCells)
	{
		
		// Mathf.Pow returns a float that is cast to int, then divided by 40 and truncated.
		// Example: 30 closed cells give 900, which becomes 22, plus 10 = 32.
		int _p = (int) Mathf.Pow(countCloseCells, 2);
		_p = (int)(_p/40f) + 10;
		
		
		ScoreRate = _p;
	}
	
	// получить значение коэффициента
	public virtual int GetScoreRate()
	{
		return ScoreRate;
	}
	
	public virtual int GetDecreaseScoreRateTime()
	{
		return DecreaseScoreRateTime;
	}
	

}

public class ElementaryDif:DifficultTypes 
{
	
	public ElementaryDif () {
		
		minCells = 25;
		maxCells = 29;
		ScoreRate = 30;
		DecreaseScoreRateTime = 10;
	}
}

public class EasyDif:DifficultTypes 
{
	
	public EasyDif () {
		
		minCells = 31;
		maxCells = 35;
		ScoreRate = 40;
		DecreaseScoreRateTime = 15;
	}
}

public class MediumDif:DifficultTypes
{
	
	public MediumDif () {
		
		minCells = 37;
		maxCells = 41;
		ScoreRate = 60;
		DecreaseScoreRateTime = 23;
	}
}


public class HardDif:DifficultTypes
{
	
	public HardDif () {
		
		minCells = 43;
		maxCells = 48;
		ScoreRate = 80;
		DecreaseScoreRateTime = 30;
	}
}

public class ExpertDif:DifficultTypes
{
	public ExpertDif () {
		
		minCells = 51;
		maxCells = 54;
		ScoreRate = 100;
		DecreaseScoreRateTime = 45;
	}
}
