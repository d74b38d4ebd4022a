/*
 * One side's hair-coloring step in a chain of tools. EnableTool resets the controller's progress
 * bar and shows the pick arrow; the first click then turns on colorizing for the Targets on the
 * matching side and lets their TexturePainter paint. After that, Update polls CheckProgress, which
 * fills the bar from grayscale pixel counts. When the bar is nearly full, OnDone stops this tool
 * and either enables NextTool or shows btnNext.
 */
using UnityEngine;

public class ColorTool : MonoBehaviour {

	public bool leftHair;
	public int totalProgress;
	public GameObject ArrowTarget;
	public GameObject ArrowPick;
	public GameObject[] Targets;
	public ColorTool NextTool;
	public bool CanUse = false;
	public GameController controller;
    public GameObject btnNext;
    private bool firstpick = true;

    private void OnMouseDown()
	{
		OnPick ();
	}
	public void OnPick()
	{
		// firstpick is never set back to true, so only the first click that finds a matching side
		// takes effect.
		if (CanUse == true && firstpick==true) {
			foreach (GameObject Target in Targets) {
		
				HairManager hairManager = Target.GetComponent<HairManager> ();

				// Targets on the other side are skipped; if none match, firstpick stays true and
				// Update never polls progress.
				if (hairManager.leftHair == leftHair) {

					hairManager.EnableColorizeTexture ();

					TexturePainter tpPaint = hairManager.MyHairColorizeInit.GetComponent<TexturePainter> ();
					tpPaint.CanUse = true;

					ArrowTarget.SetActive (true);
					ArrowPick.SetActive (false);

                    firstpick = false;
                }
			}
		}
	}

	public void EnableTool()
	{
		controller.Progressbar.gameObject.SetActive (true);
		controller.Progressbar.minValue = 0;
		controller.Progressbar.value = 0;
		ArrowTarget.SetActive (false);
		ArrowPick.SetActive (true);
		CanUse = true;

}
	void Update()
	{
		if (firstpick == false && CanUse==true) {
			CheckProgress ();
		
		}
	}
	public void CheckProgress()
	{
		{
			
			string tag = "LeftHair";

			if(leftHair==false)
			{
				tag = "RightHair";
			}
			int totalpixelleft = 0;
			int totalpixel = 0;

			// Progress sums every object carrying the side's tag, not just Targets, and each one
			// must have a TexturePainter.
			GameObject[] managers = GameObject.FindGameObjectsWithTag(tag);
			for(int i = 0; i < managers.Length; i++)
			{
				TexturePainter tp = managers[i].GetComponent<TexturePainter> ();
				totalpixelleft=totalpixelleft+ tp.TotalGrayscalePixelsLeft;
				totalpixel =totalpixel+ tp.TotalGrayscalePixels;
			}
			// Painted pixels are total minus grayscale pixels left: with 1000 in total and 40
			// left, the bar reads 960.
			controller.Progressbar.value = totalpixel-totalpixelleft;
			controller.Progressbar.maxValue = totalpixel;
		}


		// Finishes within 10 pixels of full: with a max of 1000, a value of 990 is enough. The
		// maxValue > 0 check keeps an empty count, where 0 >= -10, from finishing at once.
		if (controller.Progressbar.value >= controller.Progressbar.maxValue - 10 && controller.Progressbar.maxValue > 0) {
			OnDone ();
		}
	}
	private void OnDone()
	{
		ArrowPick.SetActive (false);
		ArrowTarget.SetActive (false);
		// Clearing CanUse stops Update from polling this tool again.
		CanUse = false;

		if (NextTool != null) {
			NextTool.EnableTool ();
		}
        else
        {
            btnNext.SetActive(true);
        }
	}
}
