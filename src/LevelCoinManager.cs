/*
 * Runs a wall-clock cooldown of _cdHour hours from a persisted start timestamp. About every 60
 * frames it compares elapsed seconds with the cooldown. Once exceeded, it resets the level coins
 * and the purchase count and restarts the timer.
 */
using System;
using Prime31;
using UnityEngine;

public class LevelCoinManager : MonoSingleton<LevelCoinManager>, IObjectInspectable
{

	/// <summary>
	/// 冷卻小時
	/// </summary>
	[SerializeField]
	private int _cdHour = 8;

	/// <summary>
	/// 堆積的時間
	/// </summary>
	private float _accumulate;

	/// <summary>
	/// 倒數（秒）
	/// </summary>
	private float _cdSecond;

	/// <summary>
	/// 開始冷卻對時
	/// </summary>
	private int _startTime;

	public float CDPercent
	{
		get
		{
			int currentTimeStamp = DataFormater.ConvertDateTimeToTimeStamp(DateTime.Now);
			// With 8 hours, _cdSecond is 28800, so 14400 elapsed seconds gives 0.5. The value is
			// not clamped and can exceed 1.
			return (float)(currentTimeStamp - _startTime) / _cdSecond;
		}
	}
	private void Awake()
	{
		_startTime = PlayerDataStorage.GetCoinStartTime();
		// A stored start of 1 or less counts as never started, so a fresh timer begins now.
		if (_startTime <= 1)
		{
			StartTimer();
		}

		_cdSecond = _cdHour * 60 * 60;
	}

	private void Update()
	{
		_accumulate += Time.deltaTime;
		if (Time.frameCount % 60 == 0)
		{
			_accumulate = 0;

			int timestampOfNow = DataFormater.ConvertDateTimeToTimeStamp(DateTime.Now);
			if (timestampOfNow - _startTime > _cdSecond)
			{
				CoolDown();
			}
		}
	}

	[MakeButton]
	public void CoolDown()
	{
		Debug.Log("Cd coin !!!");
		PlayerDataStorage.ResetLevelCoin();
		PlayerDataStorage.ResetPurcahseMooncakeCount();
		StartTimer();
	}

	private void StartTimer()
	{
		Debug.Log("Time start");
		int timestamp = DataFormater.ConvertDateTimeToTimeStamp(DateTime.Now);
		PlayerDataStorage.SetCoinStartTime(timestamp);
		_startTime = timestamp;
	}

}
