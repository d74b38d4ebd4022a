/*
 * Starts a Google Analytics session on Awake, keeps it across scenes and stops it on quit.
 */
using UnityEngine;

public class Analitycs : MonoBehaviour {

	public GoogleAnalyticsV4 componentAnalitycs;
	void Awake ()
	{
		componentAnalitycs.StartSession();

		DontDestroyOnLoad(this.gameObject);
	}
	void OnApplicationQuit()
	{
		componentAnalitycs.StopSession();
	}
}
