using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Salon;

/// <summary>The care routine of stage 0, and the rules it rests on.</summary>
public class CareToolTests
{
	/// <summary>
	/// One drag per row: a tool, then the targets it is released on. Cream appears twice because it
	/// has two spots. Care(n) performs the first n drags.
	/// </summary>
	static readonly string[][] routine = {
		new[] { "Cream", "Spot0" }, new[] { "Cream", "Spot1" }, new[] { "Sponge", "Dirt", "Clean" },
		new[] { "Scissors", "Tangle0", "Tangle1" }, new[] { "Dryer", "Wet0", "Wet1" } };

	static void Care(int drags)
	{
		foreach (string[] d in routine.Take(drags))
			Drag(d[0], d.Skip(1).ToArray());
	}

	static Vector3 World(float x, float y) { return Camera.main.ScreenToWorldPoint(new Vector3(x, y)); }

	[Fact]
	public void PickFollowsThePointerAndDropsBackNearItsStart()
	{
		Load();
		// Cream sits at screen (40, 60). 55 is within its one-unit sprite, which spans 30 px each
		// side of centre.
		Run("down 55 60");
		Tool cream = Get<Tool>("Cream");
		Assert.Equal(new Vector3(1.5f, 1.5f, 0), cream.transform.localScale);
		Assert.Equal(new Vector2(2, 2), cream.GetComponent<BoxCollider2D>().size);
		Assert.True(Get("CreamTarget").activeSelf);
		Assert.False(Get("CreamPick").activeSelf);
		Assert.Same(cream.gameObject, Get<GameController>("GameController").curTool);
		// Cream has two targets, so the bar runs from 0 to 2.
		Assert.Equal("0 of 0..2", Get<Slider>("ProgressBar").ToString());
		Run("move 415 200");
		// The grab offset is kept: pressed 15 px right of centre, so the pointer at 415 puts the
		// tool at 400.
		Assert.Equal(World(400, 200).x, cream.transform.position.x, 3);
		Run("move 70 70", "up");
		// Released near its start, the tool snaps back to (-6, -4) and its normal scale.
		Assert.Equal(new Vector3(-6, -4), cream.transform.position);
		Assert.Equal(new Vector3(1, 1, 0), cream.transform.localScale);
		// Released far from its start and from every target, it stays where dropped.
		Run("down 40 60", "move 400 200", "up");
		Assert.Equal(World(400, 200).y, cream.transform.position.y, 3);
		// The sponge is not pickable yet, so it does not move and curTool is unchanged.
		Run("down " + At("Sponge"), "move 600 200", "up");
		Assert.Equal(new Vector3(-4.5f, -4), Get("Sponge").transform.position);
		Assert.Same(cream.gameObject, Get<GameController>("GameController").curTool);
	}

	[Fact]
	public void CreamReleasedOnEachSpotMarksItAndHandsOverToTheSponge()
	{
		Load();
		Care(1);
		Assert.Equal("Creamed", Get<SpriteRenderer>("Spot0").sprite.name);
		Assert.Equal("Spot1", Get<SpriteRenderer>("Spot1").sprite.name);
		Assert.Equal(1, Get<Slider>("ProgressBar").value);
		Drag("Cream", "Spot1");
		Assert.Equal("Creamed", Get<SpriteRenderer>("Spot1").sprite.name);
		Assert.False(Get("ProgressBar").activeSelf);
		Assert.True(Get<Tool>("Sponge").canPick && Get("SpongePick").activeSelf);
		Assert.False(Get<Tool>("Cream").canPick);
	}

	[Fact]
	public void SpongeHidesDirtShowsTheRestAndHandsOver()
	{
		Load();
		Care(3);
		Assert.False(Get("Dirt").activeSelf);
		Assert.True(Get("Clean").activeSelf);
		Assert.False(Get("Sponge").activeSelf);
		Assert.True(Get<Tool>("Scissors").canPick && Get("ScissorsPick").activeSelf);
	}

	[Fact]
	public void ScissorsCutTanglesIntoTheLinkedHairAndHandOver()
	{
		Load();
		Care(4);
		Assert.False(Get("Tangle0").activeSelf || Get("Tangle1").activeSelf);
		Assert.Equal(1, Get<Animator>("HairL").GetInteger("Use"));
		Assert.Equal(1, Get<Animator>("HairR").GetInteger("Use"));
		Assert.True(Get("Snips").activeSelf);
		Assert.True(Get<Tool>("Dryer").canPick);
	}

	[Fact]
	public void DryerFinishesTheRoutineAndMovesToStageOne()
	{
		Load();
		Care(5);
		Assert.Equal(2, Get<Animator>("Wet0").GetInteger("Use"));
		Assert.Equal(2, Get<Animator>("Wet1").GetInteger("Use"));
		Assert.True(Get("Steam").activeSelf);
		Assert.False(Get("Drops").activeSelf);
		Assert.Equal(1, Get<GameController>("GameController").CurStateIndex);
		Assert.True(Get("Stage1").activeSelf);
	}

	[Fact]
	public void TargetAndDropRules()
	{
		// The nearest target wins, the first on a tie.
		Load();
		Get("Spot1").transform.position = Get("Spot0").transform.position;
		Drag("Cream", "Spot0");
		Assert.Equal("Creamed", Get<SpriteRenderer>("Spot0").sprite.name);
		Assert.Equal("Spot1", Get<SpriteRenderer>("Spot1").sprite.name);

		// A tool dragged out of the view goes to the world's origin and stays there.
		Run("down " + At("Cream"), "move -50 60", "up");
		Assert.Equal(Vector3.zero, Get("Cream").transform.position);

		// A ToolT3 target without a HairLink is hidden but not done.
		Load();
		Care(3);
		GameObject loose = new GameObject("Loose");
		loose.transform.position = new Vector3(-3, 2);
		// Targets is a list, so a target can be added after the scene is built.
		Get<Tool>("Scissors").Targets.Add(loose);
		Drag("Scissors", "Loose");
		Assert.False(loose.activeSelf);
		// The loose target is hidden but stays in the list, and the bar does not advance.
		Assert.Equal(3, Get<Tool>("Scissors").Targets.Count);
		Assert.Equal(0, Get<Slider>("ProgressBar").value);
	}
}
