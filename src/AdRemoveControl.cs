/*
 * Tracks whether ads have been removed, reading the flag from PlayerPrefs at construction and
 * saving it as 1 or 0.
 */
using System;
using UnityEngine;

public class AdRemoveControl
{
	private const string AdRemoveKey = "AdRemoveKey";
	
	public Action OnAdRemoved = delegate {  };
	
	public AdRemoveControl ()
	{
		IsAdRemoved = GetAdRemoved ();
	}
	
	public bool IsAdRemoved { get; set; }

	public void RemoveAd ()
	{
		// Only the first call saves the flag and raises OnAdRemoved; later calls do nothing.
		if (!IsAdRemoved) {
			IsAdRemoved = true;
			SaveAdRemoved (true);
			OnAdRemoved ();
		}
	}

	private bool GetAdRemoved ()
	{
		return PlayerPrefs.GetInt (AdRemoveKey, 0) == 1;
	}

	private void SaveAdRemoved (bool isRemoved)
	{
		PlayerPrefs.SetInt (AdRemoveKey, isRemoved ? 1 : 0);
	}
}
