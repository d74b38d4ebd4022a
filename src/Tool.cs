/*
 * Base for draggable tools in a step sequence: a picked tool follows the pointer and tracks the
 * nearest remaining target, while subclasses decide when to call UseTool. Awake caches components
 * and starting state that OnPick changes and OnDrop restores. Each finished target is removed from
 * Targets and advances the progress bar. When none remain, OnAllTargetsDone drops the tool, and
 * subclasses may pass control on through EnableNextTool, which clears canPick here and sets it on
 * NextTool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tool:MonoBehaviour {

    /// <summary>
    /// Shrinks as targets finish; its Count becomes the progress bar maximum on the first pick.
    /// </summary>
    public List<GameObject> Targets;
    public Sprite spriteOnPick;
    public Transform pivot;
    public Tool NextTool;


    public GameObject ArrowPick;
    public GameObject ArrowTarget;

    public GameObject[] EnableOnPick;
    public GameObject[] DisableOnPick;
    public GameObject[] DisableOnDrop;

    public GameController controller;
    public GameObject[] EnableOnAwake;
    public GameObject[] DisableOnAwake;

    /// <summary>
    /// World position at Awake; OnDrop snaps the tool back here and OnMouseUp measures drop
    /// distance from it.
    /// </summary>
    protected Vector3 startPosition;
    private bool isPick;

    protected Vector3 screenPoint;
    protected Vector3 offset;
    protected SpriteRenderer thisSpriteRenderer;
    protected Transform thisTransform;

    public Slider ProgressBar;

    protected int startSortingOrder = 0;
    protected Sprite defSprite;

    public GameObject curTarget;
    protected int startTargetCount;


    /// <summary>
    /// Cleared after the first OnPick, so the progress bar is reset only once.
    /// </summary>
    protected bool firstpick=true;
	/// <summary>
	/// OnMouseUp calls OnDrop only when the tool is released within this distance of startPosition.
	/// </summary>
	protected float dropRadius=1f;

    /// <summary>
    /// Maximum pivot-to-target distance at which IsInUseRadius returns true.
    /// </summary>
    public float useRadius = 1f;

    public bool canPick;
	public bool canDrop=true;

    public SoundManager soundmanager;
    public int OnUseSoundIndex;
    public bool HasSound;
    public bool StopSoundOncurTargetDone = false; 

    /// <summary>
    /// Collider size captured in Awake; OnPick enlarges the collider to 2 by 2 and OnDrop restores
    /// this size.
    /// </summary>
    public Vector2 BoxColStartSize;
    BoxCollider2D boxcol;



    /// <summary>
    /// Looks up objects named MusicManager and GameController, so both must exist in the scene or
    /// the chained GetComponent call throws.
    /// </summary>
    public void Awake()
	{
        boxcol = GetComponent<BoxCollider2D> ();
		if (boxcol != null) {
			BoxColStartSize = boxcol.size;
		}
        soundmanager = GameObject.Find("MusicManager").GetComponent<SoundManager>();
        controller=GameObject.Find("GameController").GetComponent<GameController>();
		startTargetCount = Targets.Count;
		if (canPick && ArrowPick != null) {
			ArrowPick.SetActive (true);
		}
		thisTransform = GetComponent<Transform>();
		thisSpriteRenderer= GetComponent<SpriteRenderer>();
		startSortingOrder =thisSpriteRenderer.sortingOrder;
		startPosition = thisTransform.position;
		defSprite = thisSpriteRenderer.sprite;
		if (pivot == null)
			pivot = thisTransform;


		//set objects actived
		foreach (GameObject obj in EnableOnAwake) {
			obj.SetActive (true);
		}
		foreach (GameObject obj in DisableOnAwake) {
			obj.SetActive (false);
		}

		// Runs last, so overrides can rely on every cached component and position.
		OnInit ();
	}

    public virtual void OnInit()
	{

	}
  

    /// <summary>
    /// While picked, keeps the tool at its grab offset under the pointer and refreshes curTarget;
    /// OnDrag runs every frame regardless, letting subclasses poll IsInUseRadius.
    /// </summary>
    void Update()
    {
        if (canPick && isPick)
        {
         
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            thisTransform.position = curPosition;
            FindNearestTarget();
            Vector3 ObjectPositionCamera = Camera.main.WorldToViewportPoint(transform.position);//物体在摄像机可见的视口坐标位置
            // If the tool leaves the 0 to 1 viewport range on either axis, it is moved to the
            // world origin.
            if (ObjectPositionCamera.x < 0 || ObjectPositionCamera.x > 1 || ObjectPositionCamera.y < 0 || ObjectPositionCamera.y > 1)
            {
				thisTransform.position = Vector3.zero;
            }
        }
		OnDrag ();
    }

	public virtual void OnDrag()
	{
	}


    /// <summary>
    /// A release near the start counts as a drop: released 0.8 units away with dropRadius 1, the
    /// tool resets; farther away, it stays where released.
    /// </summary>
    public virtual void OnMouseUp()
    {
        isPick = false;
        if (Vector2.Distance(thisTransform.position, startPosition) <= dropRadius &&canDrop)
        {
          
            OnDrop();
        }
    }
    void OnMouseDown()
    {
        if (canPick)
        {
            // Keeps the tool-to-pointer offset so the tool does not jump its origin onto the
            // cursor when grabbed.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
            OnPick();      
        }
    }

    public virtual void OnPick()
    {
        isPick = true;
   
        if (boxcol != null)
        {
            boxcol.size=new Vector2(2f,2f);
            thisTransform.localScale = new Vector2(1.5f, 1.5f);
        }
        controller.curTool = this.gameObject;
        // Initialized only on the first pick, so progress carries over across later picks.
        if (ProgressBar != null&&firstpick)
        {
            ProgressBar.gameObject.SetActive(true);
            ProgressBar.maxValue = Targets.Count;
            ProgressBar.minValue = 0;
            ProgressBar.value = 0;
        }

        if (ArrowTarget != null)
            ArrowTarget.SetActive(true);
        if (ArrowPick != null)
            ArrowPick.SetActive(false);

        // Draws the held tool one layer above its resting order.
        thisSpriteRenderer.sortingOrder = startSortingOrder + 1;

        if (spriteOnPick != null)
            thisSpriteRenderer.sprite = spriteOnPick;

		foreach (GameObject obj in EnableOnPick) {
			obj.SetActive (true);
		}
		foreach (GameObject obj in DisableOnDrop) {
			obj.SetActive (false);
		}
		foreach (GameObject obj in DisableOnPick) {
			obj.SetActive (false);
		}
	
		firstpick = false;
    }

    public virtual void OnDrop()
    {
		thisTransform.localScale = new Vector2 (1f, 1f);
		if (boxcol != null) {
			boxcol.size = BoxColStartSize;
		}
		if (ArrowTarget != null)
			ArrowTarget.SetActive (false);
		if (ArrowPick != null)
			ArrowPick.SetActive (false);

        thisSpriteRenderer.sortingOrder = startSortingOrder;
        thisSpriteRenderer.sprite = defSprite;
        thisTransform.position = startPosition;

        isPick = false;
    }

    /// <summary>
    /// Picks the target nearest to pivot; a single target is taken without measuring, and an empty
    /// list leaves curTarget at its last value.
    /// </summary>
    private void FindNearestTarget()
    {
        int closestIndex = -1;

        if (Targets.Count == 1)
        {
            curTarget = Targets[0];
            return;
        }
        if (Targets.Count != 0)
        {
            float curClosest = float.MaxValue;
            for (int i = 0; i < Targets.Count; i++)
            {
                float dis = Vector2.Distance(pivot.position, Targets[i].transform.position);
                if (dis < curClosest)
                {
                    curClosest = dis;
                    closestIndex = i;
                }
            }
        }
        if (closestIndex >= 0)
        {
            curTarget = Targets[closestIndex];
        }

    }


    /// <summary>
    /// Returns false when no target has been chosen yet.
    /// </summary>
    public virtual bool IsInUseRadius()
    {
        if (curTarget != null)
            return (Vector2.Distance(pivot.position, curTarget.transform.position) <= useRadius);

        return false;
    }

    public virtual void UseTool()
    {
        if (HasSound)
        {
            soundmanager.PlaySound(OnUseSoundIndex);
        }
		
    }

	/// <summary>
	/// Removes curTarget, calls OnAllTargetsDone when the list empties, then increments the bar;
	/// with 3 targets the bar reads 1, 2, then 3.
	/// </summary>
	public virtual void OnCurTargetDone()
	{
           
        // With this flag set, the use sound stops per target; otherwise OnAllTargetsDone stops it
        // once at the end.
        if(StopSoundOncurTargetDone&&HasSound)        
            soundmanager.StopSound(OnUseSoundIndex);         

        Targets.Remove(curTarget);
		if (Targets.Count <= 0) {
			OnAllTargetsDone ();
		}
		if (ProgressBar != null) {
			ProgressBar.value++;
		}

	}

	/// <summary>
	/// Hides the bar, clears curTarget and returns the tool to its start through OnDrop.
	/// </summary>
	public virtual void OnAllTargetsDone()
	{
		if (ProgressBar != null) {
			ProgressBar.gameObject.SetActive (false);
		}
		curTarget = null;
		OnDrop ();

        if (!StopSoundOncurTargetDone&&HasSound)
            soundmanager.StopSound(OnUseSoundIndex);
    }

	/// <summary>
	/// Hands the pick right to NextTool and shows its pick arrow.
	/// </summary>
	public virtual void EnableNextTool()
	{
		canPick = false;
		if (NextTool != null) {
			NextTool.canPick = true;
			if(NextTool.ArrowPick!=null)
				NextTool.ArrowPick.SetActive (true);
		}
	}
}
