/*
 * Public hooks for one step sequence: recolor sprites with the controller's picked colors, show
 * arrows, swap the active colliders and unlock the next tool. NextTool slots have fixed roles: 0
 * and 1 must carry Step2Cont and 2 a ColorTool.
 */
using UnityEngine;

public class AnimScript : MonoBehaviour {


	public BoxCollider2D[] boxcol;
	public BoxCollider2D[] boxcolToEnable;
	public GameController controller;
	public GameObject Arrow;
	public GameObject Arrow2;
	public GameObject[] Object;
	public GameObject[] NextTool;

	public void SetPickedColor1(int index)
	{
		Object [index].GetComponent<SpriteRenderer> ().color = controller.PickedColor1;
	}
	public void SetPickedColor2(int index)
	{
		Object [index].GetComponent<SpriteRenderer> ().color = controller.PickedColor2;
	}
		
	public void EnableArrow()
	{
		Arrow.SetActive (true);
	}

	public void DisableBoxCol()
	{
		// Every collider in boxcol is disabled before boxcolToEnable is enabled, so a collider
		// listed in both ends up enabled.
		foreach (BoxCollider2D boxcol1 in boxcol) {
			boxcol1.enabled = false;
		}

		foreach (BoxCollider2D boxcol1 in boxcolToEnable) {
			boxcol1.enabled = true;
		}
		NextTool [0].GetComponent<Step2Cont> ().CanUse = true;
		NextTool [0].GetComponent<Step2Cont>().arrow.SetActive(true);
	}

	public void Enablearrow2()
	{
		Arrow2.SetActive (true);
	}

	public void LastState()
	{
		NextTool [1].GetComponent<Step2Cont> ().CanUse = true;
		NextTool [1].GetComponent<Step2Cont>().arrow.SetActive(true);
	}

	public void ColorState()
	{
		NextTool [2].GetComponent<ColorTool> ().CanUse = true;
		NextTool [2].GetComponent<ColorTool>().EnableTool();
	}

}
