/*
 * Wraps Unity PlayerPrefs as a key-value store. SaveStorage offers typed save and load calls,
 * object storage through DataConvert strings, deletion, and one indexer book per value type; each
 * write is flushed at once when InTimeSave is on. The Storage component shows SaveStorage's
 * switches and counters in the inspector. It reads them in Start and pushes its write fields back
 * on every Update.
 */
using UnityEngine;

public class Storage : MonoBehaviour
{
	public bool DebugMode;
	public int SaveCount;
	public int LoadCount;

	public bool InTimeSave = true;

	public bool writeDebugMode;
	public bool writeInTimeSave = true;

	void Start()
	{
		// Seeds both the display fields and the editable fields from the statics, so the first
		// Update does not overwrite the statics with inspector defaults.
		writeInTimeSave = InTimeSave = SaveStorage.InTimeSave;
		writeDebugMode = DebugMode = SaveStorage.DebugMode;
		SaveCount = SaveStorage.SaveCount;
		LoadCount = SaveStorage.LoadCount;
	}

	void Update()
	{
		// The write fields are the real inputs: each frame they overwrite the statics and the
		// display fields, so edits made directly to InTimeSave or DebugMode are lost on the next
		// frame.
		InTimeSave = SaveStorage.InTimeSave = writeInTimeSave;
		DebugMode = SaveStorage.DebugMode = writeDebugMode;
		SaveCount = SaveStorage.SaveCount;
		LoadCount = SaveStorage.LoadCount;
	}
}

public static class SaveStorage
{
	//-------------------
	/// <summary>
	/// 是否即時存取
	/// </summary>
	public static bool InTimeSave = true;

	/// <summary>
	/// 開啟除錯模式
	/// </summary>
	public static bool DebugMode = false;

	/// <summary>
	/// The books read and write PlayerPrefs directly, as in boolBook["PlayedOne"] = true; unlike
	/// the Save and Load methods, they neither log nor change the counters.
	/// </summary>
	public static ForeverBoolBook boolBook = new ForeverBoolBook();
	public static ForeverFloatBook floatBook = new ForeverFloatBook();
	public static ForeverIntBook intBook = new ForeverIntBook();
	public static ForeverStringBook stringBook = new ForeverStringBook();

	//-------------------

	/// <summary>
	/// 存取資料次數
	/// </summary>
	public static int SaveCount { get; private set; }

	/// <summary>
	/// 讀取資料次數
	/// </summary>
	public static int LoadCount { get; private set; }

	/// <summary>
	/// 記錄存取資料次數
	/// </summary>
	static void SavePlus()
	{
		// Counts only while DebugMode is on, so SaveCount and LoadCount cover only the periods
		// when debugging was enabled.
		if (DebugMode) SaveCount++;
	}

	/// <summary>
	/// 記錄讀取資料次數
	/// </summary>
	static void LoadPlus()
	{
		if (DebugMode) LoadCount++;
	}
	/// <summary>
	/// 顯示除錯資訊
	/// </summary>
	/// <param name="Info"></param>
	static void ShowDebugInfo(string Info)
	{
		if (DebugMode) Debug.Log(Info);
	}

	/// <summary>
	/// 強制存取
	/// </summary>
	public static void HandSave()
	{
		PlayerPrefs.Save();
	}
	/// <summary>
	/// With InTimeSave off, nothing is flushed here; HandSave forces the flush.
	/// </summary>
	static void RealSave()
	{
		if (InTimeSave) PlayerPrefs.Save();
	}
	#region
	//存取方法
	/// <summary>
	/// 儲存布林值
	/// </summary>
	/// <param name="Name"></param>
	/// <param name="Value"></param>
	public static void SaveBool(string Name, bool Value)
	{
		// Bools are stored as int 1 or 0, and LoadBool treats any nonzero value as true.
		PlayerPrefs.SetInt(Name, Value ? 1 : 0);
		RealSave();
		ShowDebugInfo("Save>" + Name + ">" + Value);
		SavePlus();
	}

	/// <summary>
	/// 儲存字串
	/// </summary>
	/// <param name="Name"></param>
	/// <param name="Value"></param>
	public static void SaveString(string Name, string Value)
	{
		PlayerPrefs.SetString(Name, Value);
		RealSave();
		ShowDebugInfo("Save>" + Name + ">" + Value);
		SavePlus();
	}

	/// <summary>
	/// 儲存整數
	/// </summary>
	/// <param name="Name"></param>
	/// <param name="Value"></param>
	public static void SaveInt(string Name, int Value)
	{
		PlayerPrefs.SetInt(Name, Value);
		RealSave();
		ShowDebugInfo("Save>" + Name + ">" + Value);
		SavePlus();
	}

	/// <summary>
	/// 儲存浮點數
	/// </summary>
	/// <param name="Name"></param>
	/// <param name="Value"></param>
	public static void SaveFloat(string Name, float Value)
	{
		PlayerPrefs.SetFloat(Name, Value);
		RealSave();
		ShowDebugInfo("Save>" + Name + ">" + Value);
		SavePlus();
	}

	/// <summary>
	/// 讀取布林值
	/// </summary>
	/// <param name="Name"></param>
	/// <returns></returns>
	public static bool LoadBool(string Name)
	{
		// A missing key reads as 0 and therefore as false.
		bool b = PlayerPrefs.GetInt(Name) != 0;
		ShowDebugInfo("Load>" + Name + ">" + b);
		LoadPlus();
		return b;
	}

	/// <summary>
	/// 讀取字串
	/// </summary>
	/// <param name="Name"></param>
	/// <returns></returns>
	public static string LoadString(string Name)
	{
		// A missing key reads as an empty string.
		string s = PlayerPrefs.GetString(Name);
		ShowDebugInfo("Load>" + Name + ">" + s);
		LoadPlus();
		return s;
	}

	/// <summary>
	/// 讀取整數
	/// </summary>
	/// <param name="Name"></param>
	/// <returns></returns>
	public static int LoadInt(string Name)
	{
		int i = PlayerPrefs.GetInt(Name);
		ShowDebugInfo("Load>" + Name + ">" + i);
		LoadPlus();
		return i;
	}

	/// <summary>
	/// 讀取浮點數
	/// </summary>
	/// <param name="Name"></param>
	/// <returns></returns>
	public static float LoadFloat(string Name)
	{
		float fl = PlayerPrefs.GetFloat(Name);
		ShowDebugInfo("Load>" + Name + ">" + fl);
		LoadPlus();
		return fl;
	}
	#endregion
	//-------------------
	/// <summary>
	/// 刪除指定名稱資料
	/// </summary>
	/// <param name="Name"></param>
	public static void DeleteByName(string Name)
	{
		ShowDebugInfo("Delete>" + Name);
		// Deletion is logged but does not change the counters.
		PlayerPrefs.DeleteKey(Name);
	}
	/// <summary>
	/// 刪除所有資料
	/// </summary>
	public static void DeleteAll()
	{
		ShowDebugInfo("Delete All");
		PlayerPrefs.DeleteAll();
	}
	#region
	//進階存取方法
	/// <summary>
	/// 判斷檔案是否存在
	/// </summary>
	/// <param name="Name"></param>
	/// <returns></returns>
	public static bool isExit(string Name)
	{
		// Checks only whether the key is present, whatever type of value was stored under it.
		bool b = PlayerPrefs.HasKey(Name);
		ShowDebugInfo(Name + (b ? "存在" : "不存在"));
		return b;
	}

	/// <summary>
	/// 儲存資料
	/// </summary>
	/// <typeparam name="T">資料型態 如果是一般形態則遵照一般存取法則</typeparam>
	/// <param name="Name">要存取資料在記憶體中的名稱</param>
	/// <param name="Data">要存取的資料</param>
	public static void SaveData<T>(string Name, T Data)
	{
		// DataConvert turns the object into a string, so it is stored, logged and counted the same
		// way as SaveString.
		string s = DataConvert.DataToString(Data);
		SaveString(Name, s);
	}
	/// <summary>
	/// 讀取資料
	/// </summary>
	/// <typeparam name="T">資料型別</typeparam>
	/// <param name="Name">要存取資料在記憶體中的名稱</param>
	/// <returns></returns>
	public static T LoadData<T>(string Name)
	{
		string s = LoadString(Name);
		// DataConvert rebuilds a T from the stored string; a missing key hands it an empty string.
		return DataConvert.StringToData<T>(s);
	}
	#endregion

	//資料類別
	public class StorageData
	{
		/// <summary>
		/// Does nothing in the base class; subclasses copy state from a GameObject into fields, and
		/// back again with To.
		/// </summary>
		public virtual void From(GameObject obj)
		{
		}

		public virtual void To(GameObject obj)
		{
		}
	}

	/// <summary>
	/// 存取位置和角度
	/// </summary>
	public class TransformAndRotation : StorageData
	{
		public float x;
		public float y;
		public float z;

		public float RotationX;
		public float RotationY;
		public float RotationZ;
		public float RotationW;

		public string GameObjectName;

		public override void From(GameObject obj)
		{
			// Stores the world position and the raw rotation quaternion components; To rebuilds
			// both and also renames the object to the saved name.
			x = obj.transform.position.x;
			y = obj.transform.position.y;
			z = obj.transform.position.z;
			RotationX = obj.transform.rotation.x;
			RotationY = obj.transform.rotation.y;
			RotationZ = obj.transform.rotation.z;
			RotationW = obj.transform.rotation.w;
			GameObjectName = obj.name;
		}

		public override void To(GameObject obj)
		{
			obj.transform.position = new Vector3(x, y, z);
			obj.transform.rotation = new Quaternion(RotationX, RotationY, RotationZ, RotationW);
			obj.name = GameObjectName;
		}
	}

	/// <summary>
	/// All four books follow the same pattern: the getter reads PlayerPrefs, and the setter writes
	/// the value and then calls RealSave.
	/// </summary>
	public class ForeverBoolBook
	{
		public bool this[string name]
		{
			get
			{
				bool b = PlayerPrefs.GetInt(name) != 0;
				return b;
			}
			set
			{
				PlayerPrefs.SetInt(name, value ? 1 : 0);
				RealSave();
			}
		}
	}

	public class ForeverIntBook
	{
		public int this[string name]
		{
			get
			{
				int i = PlayerPrefs.GetInt(name);
				return i;
			}
			set
			{
				PlayerPrefs.SetInt(name, value);
				RealSave();
			}
		}
	}

	public class ForeverFloatBook
	{
		public float this[string name]
		{
			get
			{
				float f = PlayerPrefs.GetFloat(name);
				return f;
			}
			set
			{
				PlayerPrefs.SetFloat(name, value);
				RealSave();
			}
		}
	}

	public class ForeverStringBook
	{
		public string this[string name]
		{
			get
			{
				string s = PlayerPrefs.GetString(name);
				return s;
			}
			set
			{
				PlayerPrefs.SetString(name, value);
				RealSave();
			}
		}
	}
}
