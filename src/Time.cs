/*
 * Counts elapsed play seconds and shows them on a label under watch as mm:ss, or hh:mm:ss once an
 * hour has passed. init seeds the count, start ticks it once a second, and each tick also calls
 * UpdateFromTime on the ScoreCount of the same object.
 */
using UnityEngine;

public class time : MonoBehaviour {
	private int h, m, s;
	private int totalSeconds;
	
	
	public Transform watch;
	
	ScoreCount Score;
	private string str;
	
	public void init(){
		Score = gameObject.GetComponent<ScoreCount>();
		h = m = s = 0;
		totalSeconds = 0;
		update_lable();
	}
	
	/// <summary>
	/// Splits a saved total into fields, e.g. 3725 gives h=1, m=2, s=5.
	/// </summary>
	public void init(int sec){
		Score = gameObject.GetComponent<ScoreCount>();
		totalSeconds = sec;
		h = sec / 3600;
		m = sec / 60 % 60;
		s = sec % 60;
		update_lable();
	}
	
	public void start(){
		// Cancelling first keeps repeated start calls from stacking a second once-a-second tick.
		stop();
		
		InvokeRepeating("screen_update", 2, 1);
		update_lable();
	}
	
	public void stop(){
		// Only the label resets here; the counters keep their values, so a later start resumes
		// from them.
		str = "00:00";
		if(IsInvoking("screen_update"))
			CancelInvoke("screen_update");
		watch.transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = str;
	}
	
	
	public void freeze(){
		if(IsInvoking("screen_update"))
			CancelInvoke("screen_update");
	}
	
	 void screen_update(){
		Score.UpdateFromTime();
		totalSeconds++;
		s++;
		update_lable();
	}
	
	void update_lable(){
		str = string.Empty;
		
		// Carries only on exact equality, which holds because each tick adds one second to a value
		// below 60.
		if(s == 60){ 
			m ++; 
			s=0;
		}
		if(m == 60){ 
			m=0; 
			h++;
		}
		
		if(h > 0){
			str = h.ToString () + ":";
			if( h < 10)
				str = "0" + str; 
		}
		
		if(m < 10) str = str + "0" + m.ToString() + ":";
		else str = str + m.ToString() + ":";
			
		if(s < 10) str = str + "0" + s.ToString();
		else str += s.ToString();
		
		watch.transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = str;
	}
	
	public int getSeconds(){
		return totalSeconds;	
	}
	
	public string getTime(){
		return str;	
	}
	
	public string intToString(int time){
		string str = string.Empty;
		
		int s = time % 60;
		int m = time / 60 % 60;
		int h = time / 3600;
		
		if(h > 0){
			if( h < 10)
				str = "0" + h.ToString() + ":";
			else
				str = h.ToString () + ":";
		}
		
		
		if(m < 10) str = str + "0" + m.ToString() + ":";
		else str = str + m.ToString() + ":";
		
		if(s < 10) str = str + "0" + s.ToString();
		else str += s.ToString();
		
		return str;	
	}
}
