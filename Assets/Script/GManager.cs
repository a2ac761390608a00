/*
 * Holds state shared by the other scripts: the pause flag, mob and plant counts, hit particles,
 * and mission and game-over flags. Awake keeps the object across scene loads, then loads settings,
 * stage unlocks, selections and per-mission grades and times from PlayerPrefs. Every array must be
 * sized before Awake runs. stageOpen, stageClear, missionSelect and missionGroupSelect are written
 * at indices 0..3, so each needs at least four entries.
 */
using System;
using UnityEngine;

[Serializable]
public class GManager : MonoBehaviour
{
	public static int currentStar;
	public int pcOn;
	public int soundOnOff;
	public bool titleSoundOn;
	public bool titleSoundOff;
	public bool bGmOn;
	public bool bGmOff;
	public int vibrateOnOff;
	public bool gameStop;
	public bool volumeUp;
	public bool volumeDown;
	public int[] stageClear;
	public float[] clearTime_01;
	public float[] clearTime_02;
	public float[] clearTime_03;
	public float[] clearTime_04;
	public int[] clearClass_01;
	public int[] clearClass_02;
	public int[] clearClass_03;
	public int[] clearClass_04;
	public int[] stageOpen;
	public int stageSelect;
	public int[] missionGroupSelect;
	public int[] missionSelect;
	/// <summary>
	/// Remaining Mob-tagged targets; Destroy lowers it on each Mob hit and sets missionClear when
	/// it reaches zero.
	/// </summary>
	public int mob;
	public int obj;
	/// <summary>
	/// Flower lowers it by one on each hit.
	/// </summary>
	public int plant;
	public GameObject particle_01;
	public GameObject particle_02;
	public bool nextStageOpen;
	public bool nextStart;
	public bool timeStart;
	public bool nextCamera;
	public bool nextCameraMove;
	public bool nextTimeReady;
	public bool missionClear;
	public bool gameOver;
	public bool comingStage;

	public new virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
		// gameStop is cleared on every start, so CameraSwipe accepts input at launch.
		pcOn = 1;
		gameStop = false;
		// PlayerPrefs.GetInt returns 0 for a missing key, so unsaved settings load as 0.
		soundOnOff = PlayerPrefs.GetInt("SoundOnOff");
		vibrateOnOff = PlayerPrefs.GetInt("VibrateOnOff");
		StageOpen();
		stageSelect = PlayerPrefs.GetInt("StageSelect");
		StageClear();
		MissionSelect();
		MissionGroupSelect();
		MissionClear();
		MissionClearTime();
	}

	public new virtual void StageOpen()
	{
		// Index 0 is set to 2 rather than read, while indices 1..3 come from StageOpen_01..03.
		stageOpen[0] = 2;
		stageOpen[1] = PlayerPrefs.GetInt("StageOpen_01");
		stageOpen[2] = PlayerPrefs.GetInt("StageOpen_02");
		stageOpen[3] = PlayerPrefs.GetInt("StageOpen_03");
		if (stageOpen[1] == 0)
		{
			stageOpen[1] = 0;
		}
		if (stageOpen[2] == 0)
		{
			stageOpen[2] = 0;
		}
		if (stageOpen[3] == 0)
		{
			stageOpen[3] = 0;
		}
	}

	public new virtual void StageClear()
	{
		// Key suffixes run 01..04 while array indices run 0..3.
		stageClear[0] = PlayerPrefs.GetInt("StageClear_01");
		stageClear[1] = PlayerPrefs.GetInt("StageClear_02");
		stageClear[2] = PlayerPrefs.GetInt("StageClear_03");
		stageClear[3] = PlayerPrefs.GetInt("StageClear_04");
	}

	public new virtual void MissionGroupSelect()
	{
		missionGroupSelect[0] = PlayerPrefs.GetInt("MissionGroupSelect_01");
		missionGroupSelect[1] = PlayerPrefs.GetInt("MissionGroupSelect_02");
		missionGroupSelect[2] = PlayerPrefs.GetInt("MissionGroupSelect_03");
		missionGroupSelect[3] = PlayerPrefs.GetInt("MissionGroupSelect_04");
	}

	public new virtual void MissionSelect()
	{
		missionSelect[0] = PlayerPrefs.GetInt("MissionSelect_01");
		missionSelect[1] = PlayerPrefs.GetInt("MissionSelect_02");
		missionSelect[2] = PlayerPrefs.GetInt("MissionSelect_03");
		missionSelect[3] = PlayerPrefs.GetInt("MissionSelect_04");
	}

	public new virtual void MissionClear()
	{
		// Fills the four grade arrays, one key prefix per group.
		ClearClass_01();
		ClearClass_02();
		ClearClass_03();
		ClearClass_04();
	}

	public new virtual void MissionClearTime()
	{
		ClearTime_01();
		ClearTime_02();
		ClearTime_03();
		ClearTime_04();
	}

	public new virtual void ClearClass_01()
	{
		// Builds keys such as ClearClass_01_07 for i = 6 and ClearClass_01_12 for i = 11. The
		// leading zero below index 9 keeps mission numbers 1..9 two digits wide, and a missing key
		// reads as 0.
		for (int i = 0; i < clearClass_01.Length; i++)
		{
			string str = "ClearClass_01_";
			if (i < 9)
			{
				str = str + "0" + (i + 1);
			}
			else
			{
				str += (i + 1);
			}
			clearClass_01[i] = PlayerPrefs.GetInt(str);
		}
	}

	public new virtual void ClearClass_02()
	{
		// Uses the same key scheme as ClearClass_01 with the ClearClass_02_ prefix.
		for (int i = 0; i < clearClass_02.Length; i++)
		{
			string str = "ClearClass_02_";
			if (i < 9)
			{
				str = str + "0" + (i + 1);
			}
			else
			{
				str += (i + 1);
			}
			clearClass_02[i] = PlayerPrefs.GetInt(str);
		}
	}

	public new virtual void ClearClass_03()
	{
		// Uses the same key scheme with the ClearClass_03_ prefix.
		for (int i = 0; i < clearClass_03.Length; i++)
		{
			string str = "ClearClass_03_";
			if (i < 9)
			{
				str = str + "0" + (i + 1);
			}
			else
			{
				str += (i + 1);
			}
			clearClass_03[i] = PlayerPrefs.GetInt(str);
		}
	}

	public new virtual void ClearClass_04()
	{
		// Uses the same key scheme with the ClearClass_04_ prefix.
		for (int i = 0; i < clearClass_04.Length; i++)
		{
			string str = "ClearClass_04_";
			if (i < 9)
			{
				str = str + "0" + (i + 1);
			}
			else
			{
				str += (i + 1);
			}
			clearClass_04[i] = PlayerPrefs.GetInt(str);
		}
	}

	public new virtual void ClearTime_01()
	{
		// Uses the same two-digit key scheme but reads floats, so an unsaved time loads as 0.0f.
		for (int i = 0; i < clearTime_01.Length; i++)
		{
			string str = "ClearTime_01_";
			if (i < 9)
			{
				str = str + "0" + (i + 1);
			}
			else
			{
				str += (i + 1);
			}
			clearTime_01[i] = PlayerPrefs.GetFloat(str);
		}
	}

	public new virtual void ClearTime_02()
	{
		// Fills clearTime_02 from ClearTime_02_ keys.
		for (int i = 0; i < clearTime_02.Length; i++)
		{
			string str = "ClearTime_02_";
			if (i < 9)
			{
				str = str + "0" + (i + 1);
			}
			else
			{
				str += (i + 1);
			}
			clearTime_02[i] = PlayerPrefs.GetFloat(str);
		}
	}

	public new virtual void ClearTime_03()
	{
		// Fills clearTime_03 from ClearTime_03_ keys.
		for (int i = 0; i < clearTime_03.Length; i++)
		{
			string str = "ClearTime_03_";
			if (i < 9)
			{
				str = str + "0" + (i + 1);
			}
			else
			{
				str += (i + 1);
			}
			clearTime_03[i] = PlayerPrefs.GetFloat(str);
		}
	}

	public new virtual void ClearTime_04()
	{
		// Fills clearTime_04 from ClearTime_04_ keys.
		for (int i = 0; i < clearTime_04.Length; i++)
		{
			string str = "ClearTime_04_";
			if (i < 9)
			{
				str = str + "0" + (i + 1);
			}
			else
			{
				str += (i + 1);
			}
			clearTime_04[i] = PlayerPrefs.GetFloat(str);
		}
	}

	public new void Main()
	{
	}
}
