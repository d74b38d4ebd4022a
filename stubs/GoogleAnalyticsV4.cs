// Stand-in for the Google Analytics v4 plug-in: no data is sent; a session's start and stop are
// written to the console.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void StartSession() { Debug.Log("analytics: session started"); }
	public void StopSession() { Debug.Log("analytics: session stopped"); }
}
