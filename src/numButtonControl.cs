/*
 * Drives one number button. A press enters indexNumButton into the sudoku component's selected
 * empty cell, or else highlights every cell holding that number. activeTweenAlpha fades the first
 * two children in.
 */
using UnityEngine;

public class numButtonControl : MonoBehaviour 
{
	public Transform mysudoku;
	public int indexNumButton;
		
	private float _duration;
	
	void Awake()
	{
		_duration = 0.3f;
	}
	
	/// <summary>
	/// Re-enabling sets this button's own alpha tween back to fully opaque.
	/// </summary>
	void OnEnable()
	{
		TweenAlpha tmp = GetComponent<TweenAlpha>();
		if(tmp != null)
		{
			tmp.Reset();
			tmp.alpha = 1f;
		}
	}
	
	public void activeTweenAlpha()
	{
		// Both children fade from 0 to 1 over 0.3 seconds; GetChild(0) and GetChild(1) need at
		// least two children.
		TweenAlpha tmp = TweenAlpha.Begin(transform.GetChild(0).gameObject, _duration, 1f);
		tmp.Reset();
		tmp.alpha = 0f;
		tmp.from = 0f;
		tmp.to = 1f;
		tmp.Play (true);
		
		tmp = TweenAlpha.Begin(transform.GetChild(1).gameObject, _duration, 1f);
		tmp.Reset();
		tmp.alpha = 0f;
		tmp.from = 0f;
		tmp.to = 1f;
		tmp.Play (true);
	}
	
//	==============================================================================================================================
	public void pressNumButton()
	{
		sudoku main = (mysudoku.GetComponent("sudoku") as sudoku);
		
		if(main)
		{
			if(main.cellIsSelectAndEmpty())//Нажата цифра, ее можно ввести
			{
				main.inputNumber(indexNumButton);
			}
			else//Если цифра не может быть введена, все ячейки, где она встречается, подсвечиваем
			{
				main.highlightAllNumbers(indexNumButton);
			}
		}	
	}
}
