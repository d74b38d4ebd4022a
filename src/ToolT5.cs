/*
 * Hair-changing tool applied on release: within use radius it asks the target's parent HairManager
 * to change hair by type and index and may swap its own sprite. Picking it drops every other tool
 * in AllTools, and the halo is shown while it rests pickable.
 */
using UnityEngine;

public class ToolT5 : Tool
{
    public Sprite OnUseSprite;
    public int hairIndex;
    public int hairType;
    public GameObject halo;

    public Tool[] AllTools;
    private SpriteRenderer myrenderer;

    public override void OnInit()
    {
        myrenderer = GetComponent<SpriteRenderer>();
    }

    public override void OnMouseUp()
    {
        // Set before base.OnMouseUp, so a release near the start still ends with OnDrop restoring
        // the default sprite.
        myrenderer.sprite = spriteOnPick;
        base.OnMouseUp();
        if (IsInUseRadius())
        {
            UseTool();
        }
    }

    public override void UseTool()
    {
        base.UseTool();
        HairManager hair = curTarget.GetComponentInParent<HairManager>();
        if (hair == null)
        {
            // Without a HairManager above the target, nothing changes and the tool sprite stays as
            // is.
            return;
        }

        hair.ChangeHair(hairType, hairIndex);
        if (OnUseSprite != null)
            myrenderer.sprite = OnUseSprite;
    }
    public override void OnPick()
    {
        base.OnPick();
        foreach (Tool tool in AllTools)
        {
            if (tool.gameObject != gameObject)
            {
                tool.OnDrop();
            }
        }
        if (canPick)
        {
            halo.SetActive(false);
        }
    }

    public override void OnDrop()
    {
        base.OnDrop();
        if (canPick)
        {
            halo.SetActive(true);
        }
    }
    public void EnableHalo()
    {
        halo.SetActive(true);
    }
}
