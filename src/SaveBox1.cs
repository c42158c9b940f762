/*
 * Keeps launch statistics in persistent storage. On Awake it updates the launch count, runs
 * first-play setup, and records the longest gap between leaving and returning. It then copies the
 * stored values into public fields for viewing. On quit it adds the session time, stamps the exit
 * time and writes the shared MainSave object.
 */
using UnityEngine;
using t = TimeControl;

public class SaveBox1 : DALLETROBase
{
	public bool PlayedOne;
	public int OpenGameCount;
	public float PlayeingTime;
	public string MaxPlayDateDelta;
	public string NextPlayed;

	void Awake()
	{
		// Load must run before Watch so the copied fields show the values already updated for this
		// launch.
		Load();
		Watch();
	}

	static void Load()
	{
		// The first access to MainSave runs its static constructor, which loads mainSaveData or
		// creates it.
		MainSave.mainSaveData.test1++;
		Debug.Log(MainSave.mainSaveData.test1);

		// A missing key reads as false, so a fresh store takes the first-play path; FirstPlay sets
		// the count to 0 and the increment below makes it 1.
		if (SaveStorage.boolBook["PlayedOne"] == false)
		{
			FirstPlay();
		}
		SaveStorage.boolBook["PlayedOne"] = true;
		SaveStorage.intBook["OpenGameCount"]++;

		//如果多玩了一點時間則更新
		System.TimeSpan d1 = System.DateTime.Now - System.DateTime.Parse(SaveStorage.stringBook["NextPlayedTime"]);
		System.TimeSpan d2;
		// When no maximum has been stored yet, zero is stored and this launch's gap is not
		// compared.
		if (string.IsNullOrEmpty(SaveStorage.stringBook["MaxDeltaPlayTime"]))
		{
			d2 = System.TimeSpan.Zero;
		}
		else
		{
			d2 = System.TimeSpan.Parse(SaveStorage.stringBook["MaxDeltaPlayTime"]);

			// Keeps the larger gap: a stored 02:00:00 and a gap of 03:30:00 since the last exit
			// stores 03:30:00.
			if (d1 > d2) d2 = d1;
		}

		SaveStorage.stringBook["MaxDeltaPlayTime"] = d2.ToString();
	}

	// Use this for initialization
	
	static void FirstPlay()
	{
		SaveStorage.intBook["OpenGameCount"] = 0;
		SaveStorage.stringBook["NextPlayedTime"] = System.DateTime.Now.ToString();
	}

	void Watch()
	{
		PlayedOne = SaveStorage.boolBook["PlayedOne"];
		OpenGameCount = SaveStorage.intBook["OpenGameCount"];
		PlayeingTime = SaveStorage.floatBook["PlayingTime"];
		MaxPlayDateDelta = SaveStorage.stringBook["MaxDeltaPlayTime"];
		NextPlayed = SaveStorage.stringBook["NextPlayedTime"];
	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnApplicationQuit()
	{
		//依秒計次
		SaveStorage.floatBook["PlayingTime"] += t.total;

		//紀錄離開時間
		SaveStorage.stringBook["NextPlayedTime"] = System.DateTime.Now.ToString();


		MainSave.Save();

	}
}

public static class MainSave
{
	public static SaveData mainSaveData;

	static MainSave()
	{
		// The entry is loaded if the key exists; on either path Scorez ends up as a five-element
		// array whenever it would be null.
		if (SaveStorage.isExit("main"))
		{
			mainSaveData = SaveStorage.LoadData<SaveData>("main");

			//如果沒有資料
			if (mainSaveData.Scorez == null)
			{
				mainSaveData.Scorez = new float[5];
			}
		}
		else
		{
			mainSaveData = new SaveData();
			mainSaveData.Scorez = new float[5];
		}
	}
	public static void Save()
	{
		SaveStorage.SaveData("main", mainSaveData);
	}

	public class SaveData
	{
		public int test1;
		public string test2;
		public float[] Scorez;
	}
}
