/*
 * Tool applied by dragging: each frame in range completes curTarget, hiding targets tagged "shit"
 * and showing others, then hides itself and enables NextTool when done.
 */
using UnityEngine;

public class ToolT2 : Tool {
	




	public override void OnDrag()
	{
		base.OnDrag ();

		if (IsInUseRadius ()) {
			UseTool ();
		}
	}

	public override void UseTool()
	{
	
		base.UseTool ();

		if (curTarget.tag == "shit") {
			curTarget.SetActive (false);

		} else {

			curTarget.SetActive (true);
		}

		OnCurTargetDone ();

	}

	public override void OnAllTargetsDone()
	{
		base.OnAllTargetsDone ();
		gameObject.SetActive (false);
		canPick = false;

		EnableNextTool ();
	}
}
