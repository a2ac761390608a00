/*
 * Runs the per-attempt countdown for a stage: it shows the elapsed time as text, shrinks a gauge
 * as the time budget runs down, and maps the remaining third of the budget to a 3, 2 or 1 star
 * rating. Update is driven by flags on GManager. nextTimeReady resets the display once, timeStart
 * makes TotalTime set a fresh budget, and each frame with budget left calls TimeStart.
 * nextStageOpen stores the clear class and time in GManager's arrays and PlayerPrefs, then
 * refreshes the best-time text. TimeEnd raises gameOver when the budget reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class Timer
	: MonoBehaviour
{
	private GameObject gameManager;
	private GManager gManager;
	
	/// <summary>
	/// Remaining budget in seconds; TimeStart counts it down and Update ticks only while it is
	/// above zero.
	/// </summary>
	private float totaltime;
	/// <summary>
	/// One third of the starting budget, the width of each star band.
	/// </summary>
	private float totaltime_1;
	/// <summary>
	/// Elapsed seconds since the budget was set; shown on screen and saved as the clear time.
	/// </summary>
	private float time;
	private int minutes;
	private float seconds;
	private int seconds_1;
	private float seconds_2;	
	private int seconds_3;
	private int seconds_4;
	public GUIText timeText;
	public GameObject timeTextBox;
	private string timeText_t1;
	private string timeText_t2;
	private string timeText_t3;
	/// <summary>
	/// Gauge pixels per second of budget, fixed when TotalTime runs.
	/// </summary>
	private float timeGauge;

	private float bestTime;
	private int bestMinutes;
	private float bestSeconds;
	private int bestSeconds_1;
	private float bestSeconds_2;	
	private int bestSeconds_3;
	private int bestSeconds_4;
	public GUIText bestTimeText;
	public GameObject bestTimeTextBox;
	private string bestTimeText_t1;
	private string bestTimeText_t2;
	private string bestTimeText_t3;

	public GameObject timeGaugeBox;
	public GameObject timeGaugeColorBox;
	public GUITexture timeGaugeImage;
	
	/// <summary>
	/// Clear class (1 to 3) derived from the remaining budget and written to GManager and
	/// PlayerPrefs.
	/// </summary>
	private int cc;

	public virtual void Awake()
	{
		gameManager = GameObject.Find("GameManager");
		gManager = (GManager)gameManager.GetComponent("GManager");

		// Shows the stored record for the selected stage and mission as soon as the object loads.
		BestTime();
	}
	
	public virtual void Update ()
	{
		// Puts the text, gauge width, scale and colour back to full, then lowers the flag so the
		// reset runs once.
		if(gManager.nextTimeReady == true)
		{
			BestTime();

			totaltime = 0;
			time = 0;
			timeText.text = "00:00.00";
			TextMesh timeText_Gui_sub = (TextMesh)timeTextBox.GetComponent("TextMesh");
			timeText_Gui_sub.text = timeText.text;

			Rect getRect = timeGaugeImage.pixelInset;
			getRect.width = 102;
			timeGaugeImage.pixelInset = getRect;
			
			Vector3 getScale = timeGaugeBox.transform.localScale;
			getScale.x = 1;
			timeGaugeBox.transform.localScale = getScale;
					
			Color getColor = timeGaugeImage.color;
			getColor.r = 0;
			timeGaugeImage.color = getColor;

			timeGaugeColorBox.renderer.material.color = Color.green;
			
			Color getColor_colorRequest = timeGaugeImage.color;
			getColor_colorRequest.g  = 255;
			timeGaugeImage.color = getColor_colorRequest;
			
			gManager.nextTimeReady = false;
		}
		
		// Lowering the flag after TotalTime keeps the budget from being reset on every frame.
		if(gManager.timeStart == true)
		{
			TotalTime();
			gManager.timeStart = false;
		}
		
		if(totaltime > 0)
		{
			TimeStart();
		}
		
		if(gManager.nextStageOpen == true)
		{
			// The class and time are saved before BestTime runs, so the best-time text already
			// shows a record set this frame.
			ClearClassSave();
			BestTime();
		}
	}

	public virtual void TotalTime()
	{
		time = 0;
		
		// The budget grows one second per unit of gManager.obj on top of 18: obj = 12 gives 30
		// seconds and thirds of 10.
		totaltime = gManager.obj *1 +18;
		totaltime_1 = totaltime/3;

		Rect getRect = timeGaugeImage.pixelInset;
		getRect.width = 102;
		timeGaugeImage.pixelInset = getRect;
		
		Color getColor = timeGaugeImage.color;
		getColor.r = 0;
		timeGaugeImage.color = getColor;
		
		Color getColor_colorRequest = timeGaugeImage.color;
		getColor_colorRequest.g  = 255;
		timeGaugeImage.color = getColor_colorRequest;
		
		Vector3 getScale = timeGaugeBox.transform.localScale;
		getScale.x = 1;
		timeGaugeBox.transform.localScale = getScale;
		
		timeGaugeColorBox.renderer.material.color = Color.green;
		// Every attempt starts at three stars; TimeStart lowers the count as bands are crossed.
		GManager.currentStar = 3;
		
		// Uses the 102 pixel width set above: 102 / 30 gives 3.4 pixels per second.
		timeGauge = (timeGaugeImage.pixelInset.width)/(totaltime);
	}
	
	public virtual void TimeStart()
	{
		totaltime -= Time.deltaTime;
		time += Time.deltaTime;
		// Example: time = 75.437 gives minutes 1, seconds 15.437, seconds_1 15, seconds_3 43, and
		// the text "01:15.43".
		minutes = (int)(time / 60);
		seconds = time % 60;
		seconds_1 = (int)(seconds /1);
		seconds_2 = seconds - seconds_1;
		seconds_3 = (int)(seconds_2*100);
		seconds_4 = (int)(seconds_3/1);
		
		timeText_t1 = "0" +""+ minutes +"" +":";
		if(seconds_1 >= 0)
		{
			timeText_t2 = "0" +""+ seconds_1+"" + ".";
			if(seconds_1 >= 10) 
			{
				timeText_t2 = seconds_1+""+".";
			}
		}
		if(seconds_4 >=0)
		{
			timeText_t3 = "0" + ""+ seconds_4;
			if(seconds_4 >= 10) 
			{
				timeText_t3 = seconds_4.ToString();
			}		
		}
		
		timeText.text = timeText_t1 +""+ timeText_t2+ "" + timeText_t3;
		
		TextMesh timeText_Gui_sub = (TextMesh)timeTextBox.GetComponent("TextMesh");
		timeText_Gui_sub.text = timeText.text;

		// Once the width reaches zero it is no longer recomputed, so the gauge stays empty.
		if(!(timeGaugeImage.pixelInset.width <= 0))
		{
			Rect getRect = timeGaugeImage.pixelInset;
			getRect.width = totaltime * timeGauge;
			timeGaugeImage.pixelInset = getRect;
			
			Vector3 getScale = timeGaugeBox.transform.localScale;
			// Scales the box by the fraction of the full 102 pixels that is left.
			getScale.x = (timeGaugeImage.pixelInset.width)/(102);
			timeGaugeBox.transform.localScale = getScale;
		}	
		
		// With thirds of 10, the gauge turns yellow and the rating drops to two stars at 20
		// seconds left, then to red and one star at 10.
		if(totaltime <= totaltime_1 * 2)
		{
			Color getColor = timeGaugeImage.color;
			getColor.r = 255;
			timeGaugeImage.color = getColor;

			timeGaugeColorBox.renderer.material.color = Color.yellow;
			GManager.currentStar = 2;
			
			if(totaltime <= totaltime_1)
			{
				Color getColor_colorRequest = timeGaugeImage.color;
				getColor_colorRequest.g  = 0;
				timeGaugeImage.color = getColor_colorRequest;
				
				timeGaugeColorBox.renderer.material.color = Color.red;
				GManager.currentStar = 1;
			}
		}
		
		if(totaltime <= 0)
		{
			TimeEnd();
		}
	}

	public virtual void TimeEnd()
	{
		// Sets the hundredths to "00" so the final display shows whole seconds.
		if(timeText_t3 != "00") 
		{
			timeText.text = timeText_t1 +""+ timeText_t2 + "00";
			TextMesh timeText_Gui_sub = (TextMesh)timeTextBox.GetComponent("TextMesh");
			timeText_Gui_sub.text = timeText.text;
		}

		gManager.gameOver = true;
		
		// A value of 0 in vibrateOnOff means vibration is on.
		if(gManager.vibrateOnOff == 0)
		{
			iPhoneUtils.Vibrate();
		}
	}

	public virtual void BestTime()
	{
		// Stage indices 0 to 3 each pick their own record array, indexed by that stage's selected
		// mission; any other stageSelect keeps the previous bestTime.
		if(gManager.stageSelect == 0)
		{
			bestTime = gManager.clearTime_01[gManager.missionSelect[0]];
		}
		if(gManager.stageSelect == 1)
		{
			bestTime = gManager.clearTime_02[gManager.missionSelect[1]];
		}
		if(gManager.stageSelect == 2)
		{
			bestTime = gManager.clearTime_03[gManager.missionSelect[2]];
		}
		if(gManager.stageSelect == 3)
		{
			bestTime = gManager.clearTime_04[gManager.missionSelect[3]];
		}
		
		// Same split and zero padding as TimeStart, applied to the stored record.
		bestMinutes = (int)(bestTime / 60);
		bestSeconds = bestTime % 60;
		bestSeconds_1 = (int)(bestSeconds /1);
		bestSeconds_2 = bestSeconds - bestSeconds_1;
		bestSeconds_3 = (int)(bestSeconds_2*100);
		bestSeconds_4 = (int)(bestSeconds_3/1);
		
		bestTimeText_t1 = "0" +""+ bestMinutes +"" +":";
		if(bestSeconds_1 >= 0)
		{
			bestTimeText_t2 = "0" +""+ bestSeconds_1+"" + ".";
			if(bestSeconds_1 >= 10) 
			{
				bestTimeText_t2 = bestSeconds_1+""+".";
			}
		}
		if(bestSeconds_4 >=0)
		{
			bestTimeText_t3 = "0" + ""+ bestSeconds_4;
			if(bestSeconds_4 >= 10) 
			{
				bestTimeText_t3 = bestSeconds_4.ToString();
			}		
		}
		
		bestTimeText.text = bestTimeText_t1 +""+ bestTimeText_t2+ "" + bestTimeText_t3;
		
		TextMesh bestTimeText_Gui_sub = (TextMesh)bestTimeTextBox.GetComponent("TextMesh");
		bestTimeText_Gui_sub.text = bestTimeText.text;
	}

	public virtual void ClearClassSave()
	{
		// The bands share their edges, so a later test wins: exactly 20 left with thirds of 10
		// gives 2. If the budget has gone below zero, no test matches and cc keeps its previous
		// value.
		if(totaltime <= totaltime_1 * 3 && totaltime >= totaltime_1 * 2) 
		{
			cc = 3;
		}
		if(totaltime <= totaltime_1 * 2 && totaltime >= totaltime_1 *1)
		{
			cc = 2;
		}
		if(totaltime <= totaltime_1 * 1 && totaltime >= 0)
		{
			cc = 1;
		}

		if(gManager.stageSelect == 0)
		{
			if(gManager.clearClass_01[gManager.missionSelect[0]] < cc) 
			{
				gManager.clearClass_01[gManager.missionSelect[0]] = cc;
				ClearClass_01Save();
			}
			// A stored time of 0 counts as no record; the current time is copied in, so the >=
			// test below still passes and the time is saved.
			if(gManager.clearTime_01[gManager.missionSelect[0]] == 0) 
			{
				gManager.clearTime_01[gManager.missionSelect[0]] = time;
			}
			// The time is kept and saved only when it is no slower than the stored one.
			if(gManager.clearTime_01[gManager.missionSelect[0]] >= time)
			{
				gManager.clearTime_01[gManager.missionSelect[0]] = time;
				ClearTime_01Save();
			}
		}
		if(gManager.stageSelect == 1)
		{
			if(gManager.clearClass_02[gManager.missionSelect[1]] < cc) 
			{
				gManager.clearClass_02[gManager.missionSelect[1]] = cc;
				ClearClass_02Save();
			}
			if(gManager.clearTime_02[gManager.missionSelect[1]] == 0) 
			{
				gManager.clearTime_02[gManager.missionSelect[1]] = time;
			}
			if(gManager.clearTime_02[gManager.missionSelect[1]] >= time)
			{
				gManager.clearTime_02[gManager.missionSelect[1]] = time;
				ClearTime_02Save();
			}			
		}
		if(gManager.stageSelect == 2)
		{
			if(gManager.clearClass_03[gManager.missionSelect[2]] < cc) 
			{
				gManager.clearClass_03[gManager.missionSelect[2]] = cc;
				ClearClass_03Save();
			}
			if(gManager.clearTime_03[gManager.missionSelect[2]] == 0) 
			{
				gManager.clearTime_03[gManager.missionSelect[2]] = time;
			}
			if(gManager.clearTime_03[gManager.missionSelect[2]] >= time)
			{
				gManager.clearTime_03[gManager.missionSelect[2]] = time;
				ClearTime_03Save();
			}
		}
		if(gManager.stageSelect == 3)
		{
			if(gManager.clearClass_04[gManager.missionSelect[3]] < cc) 
			{
				gManager.clearClass_04[gManager.missionSelect[3]] = cc;
				ClearClass_04Save();
			}
			if(gManager.clearTime_04[gManager.missionSelect[3]] == 0) 
			{
				gManager.clearTime_04[gManager.missionSelect[3]] = time;
			}
			if(gManager.clearTime_04[gManager.missionSelect[3]] >= time)
			{
				gManager.clearTime_04[gManager.missionSelect[3]] = time;
				ClearTime_04Save();
			}
		}
	}
	
	public virtual void ClearClass_01Save()
	{
		string write;
		write = "ClearClass_01_";
		// Keys use 1-based, two-digit mission numbers: index 4 gives "ClearClass_01_05" and index
		// 9 gives "ClearClass_01_10".
		if(gManager.missionSelect[0] < 9)
		{
			write += "0" + (gManager.missionSelect[0]+1);
		}
		else
		{
			write += (gManager.missionSelect[0]+1); 
		}
		PlayerPrefs.SetInt(write, cc);
	}
	
	public virtual void ClearClass_02Save()
	{
		string write;
		write = "ClearClass_02_";
		if(gManager.missionSelect[1] < 9)
		{
			write += "0" + (gManager.missionSelect[1]+1);
		}
		else
		{
			write += (gManager.missionSelect[1]+1); 
		}
		PlayerPrefs.SetInt(write, cc);
	}
	
	public virtual void ClearClass_03Save()
	{
		string write;
		write = "ClearClass_03_";
		if(gManager.missionSelect[2] < 9)
		{
			write += "0" + (gManager.missionSelect[2] + 1);
		}
		else
		{
			write += (gManager.missionSelect[2] + 1); 
		}
		PlayerPrefs.SetInt(write, cc);
	}
	
	public virtual void ClearClass_04Save()
	{
		string write;
		write = "ClearClass_04_";
		if(gManager.missionSelect[3] < 9)
		{
			write += "0" + (gManager.missionSelect[3]+1);
		}
		else
		{
			write += (gManager.missionSelect[3]+1); 
		}
		PlayerPrefs.SetInt(write, cc);
	}
	
	public virtual void ClearTime_01Save()
	{
		string write;
		write = "ClearTime_01_";
		if(gManager.missionSelect[0] < 9)
		{
			write += "0" + (gManager.missionSelect[0]+1);
		}
		else
		{
			write += (gManager.missionSelect[0]+1); 
		}
		// Same key scheme as the class saves, storing the elapsed seconds as a float.
		PlayerPrefs.SetFloat(write, time);
	}

	public virtual void ClearTime_02Save()
	{
		string write;
		write = "ClearTime_02_";
		if(gManager.missionSelect[1] < 9)
		{
			write += "0" + (gManager.missionSelect[1]+1);
		}
		else
		{
			write += (gManager.missionSelect[1]+1); 
		}
		PlayerPrefs.SetFloat(write, time);
	}

	public virtual void ClearTime_03Save()
	{
		string write;
		write = "ClearTime_03_";
		if(gManager.missionSelect[2] < 9)
		{
			write += "0" + (gManager.missionSelect[2]+1);
		}
		else
		{
			write += (gManager.missionSelect[2]+1); 
		}
		PlayerPrefs.SetFloat(write, time);
	}

	public virtual void ClearTime_04Save()
	{
		string write;
		write = "ClearTime_04_";
		if(gManager.missionSelect[3] < 9)
		{
			write += "0" + (gManager.missionSelect[3]+1);
		}
		else
		{
			write += (gManager.missionSelect[3]+1); 
		}
		PlayerPrefs.SetFloat(write, time);
	}
	
	public virtual void Main() {}
}
