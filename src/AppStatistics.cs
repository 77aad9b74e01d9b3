/*
 * Counts levels played, persisted through Storage under PlayLevelTime, plus a ball death count
 * kept only in memory. AddPlayLevelTime raises OnPlayTimeAdd after each increment.
 */
using System;
using Garlalor;
using UnityEngine;

public class AppStatistics : ElementModel
{
	private int _playLevelTime;

	private const string PlayLevelTimeKey = "PlayLevelTime";
	
	public Action OnPlayTimeAdd = delegate {  };

	public AppStatistics ()
	{
		_playLevelTime = Storage.Instance.GetInt (PlayLevelTimeKey, 0);
	}

	public int PlayLevelTime
	{
		get
		{
			return _playLevelTime;
		}
		set
		{
			// Storage is written only when the value actually changes.
			if (_playLevelTime != value)
			{
				_playLevelTime = value;
				Storage.Instance.SetInt (PlayLevelTimeKey, value);
			}
		}
	} 

    public int BallDeadTime { get; set; }
    
    public void AddPlayLevelTime()
    {
        PlayLevelTime++;
        OnPlayTimeAdd (); 
        LDebug.Log ("play time :" + PlayLevelTime);
    }

    public void AddDeadTime ()
    {
        // Not persisted; it starts at 0 with each instance.
        BallDeadTime++;
    }
}
