/*
 * Runs a list of comma-separated commands, one entry at a time. Each frame Update calls DoWork on
 * the entry at DoingIndex, and that entry finishes at once, waits, or loads a scene. NextWork only
 * sets a flag, which DoWork checks after the switch to advance the index and reset the timer.
 * Unknown command names throw.
 */
using System.Collections.Generic;
using UnityEngine;
using t = TimeControl;

public class WorkSequencer : MonoBehaviour
{
	/// <summary>
	/// 指向正在做的事件
	/// </summary>
	public int DoingIndex;

	/// <summary>
	/// 做這件事花了多久時間
	/// </summary>
	public float WorkedTime;

	/// <summary>
	/// 全部做完了嗎?
	/// </summary>
	public bool IsAllWorkDone
	{
		get
		{
			// Once this is true Update stops calling DoWork, which keeps NowWorkEvent from
			// indexing past the list.
			return DoingIndex >= WaitToDo.Count;
		}
	}

	public List<string> WaitToDo = new List<string>();

	public bool InitialEvent = true;

	/// <summary>
	/// 正在做的那件事情
	/// </summary>
	public string NowWorkEvent
	{
		get
		{
			return WaitToDo[DoingIndex];
		}
	}

	// Use this for initialization
	void Start()
	{
		

			
	}
	
	// Update is called once per frame
	void Update()
	{
		if (!IsAllWorkDone) DoWork();
	}

	/// <summary>
	/// 做這件事
	/// </summary>
	public void DoWork()
	{
		string w = NowWorkEvent;

		string[] Command = w.Split(',');

		string cmd = Command[0];

		if (InitialEvent) print(string.Format("事件:[{0}] 開始執行,遊戲時間[{1}]", w, t.total.ToString("0.00")));

		switch (cmd) //判斷指令編碼
		{
			case "idle": //空轉到下一位
				NextWork();
				break;
			case "wait": //等多久後到下一位
				float TimeToWait = float.Parse(Command[1], System.Globalization.CultureInfo.InvariantCulture);
				// WorkedTime grows only after this check, so with 0.5 s frames "wait,1.5" advances
				// on the fourth frame (at 0, 0.5, 1.0, 1.5).
				if (WorkedTime >= TimeToWait) NextWork();
				break;

			case "play_sound": //播放短音
				string snd = Command[1];
				sound.Play(snd);
				NextWork();
				break;

			case "play_BGM": //播放背景音樂
				string bgm = Command[1];
				BGM.Play(bgm);
				NextWork();
				break;

			// Does not call NextWork, so the sequencer stays on this entry.
			case "go": //預防BUG
				string sceneName = Command[1];
				scene.LoadScene(sceneName);
				break;

			default:
				throw new ExceptionDALLETRO(ExceptionDALLETRO.ErrorType.Exceed);
				
		}

		// The index moves only here, after the end message has read NowWorkEvent for the finished
		// entry.
		if (ToNextWork)
		{
			print(string.Format("事件:[{0}] 已經結束,遊戲時間[{1}],事件耗時[{2}]", NowWorkEvent, t.total.ToString("0.0"), WorkedTime.ToString("0.00")));

			DoingIndex++;
			WorkedTime = 0;
			InitialEvent = true;
			ToNextWork = false;
		}
		else
		{
			WorkedTime += t.delta;
			InitialEvent = false;
		}
	}

	/// <summary>
	/// 做下一件事
	/// </summary>
	bool ToNextWork;
	public void NextWork()
	{
		ToNextWork = true;
	}
}
