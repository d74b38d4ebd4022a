/*
 * Tool applied on release: letting go within use radius swaps the target's sprite and completes
 * it, and finishing all targets enables and activates NextTool.
 */
using UnityEngine;

public class ToolT1 : Tool {

	public Sprite TargetUsingSprite;

	public override void OnMouseUp()
	{
		base.OnMouseUp ();
		if (IsInUseRadius ()) {
			UseTool ();
		}
	}

	public override void UseTool()
	{
		//更换target的状态
		base.UseTool ();

		curTarget.GetComponent<SpriteRenderer>().sprite = TargetUsingSprite;

		OnCurTargetDone ();

	}

	public override void OnAllTargetsDone()
	{
		base.OnAllTargetsDone ();
		EnableNextTool ();
	}

	public override void EnableNextTool()
	{
		base.EnableNextTool ();
		NextTool.gameObject.SetActive (true);
	}
}
