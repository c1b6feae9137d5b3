using UnityEngine;
using System;

/// <summary>
/// On "System". mLoadedTime marks when play time started counting for the cloud save.
/// </summary>
public class SystemJogo : MonoBehaviour {

	public static SystemJogo instance;
	public DateTime mLoadedTime;

	void Awake () {
		instance = this;
		mLoadedTime = DateTime.Now;
	}
}
