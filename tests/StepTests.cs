using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Salon;

/// <summary>Steps, animation events, dress-up and step marks, and their rules.</summary>
public class StepTests
{
	/// <summary>
	/// Each accepted drag on a step raises the Model animator's Use by one, so the tests count
	/// steps through it.
	/// </summary>
	static int Use() { return Get<Animator>("Model").GetInteger("Use"); }

	[Fact]
	public void StepsOfEachTypeRunInTurn()
	{
		Load();
		Drag("Step0");
		Assert.True(Get("Book").activeSelf && Get("Step1Arrow").activeSelf);
		Assert.False(Get("Step0Arrow").activeSelf);
		Drag("Step1");
		Assert.Equal(1, Use());
		Drag("Step1");
		Assert.Equal(2, Use());
		// Step2 does nothing until DisableBoxCol enables it, so Use stays at 2.
		Drag("Step2");
		Assert.Equal(2, Use());
		Run("call AnimEvents DisableBoxCol");
		Drag("Step2");
		Assert.Equal(3, Use());
		Drag("Step3");
		Assert.Equal(4, Use());
		// Step4 only works after LastState has unlocked it.
		Run("call AnimEvents LastState");
		Drag("Step4");
		Assert.Equal(5, Use());
		Drag("Step4");
		Assert.Equal(6, Use());
	}

	[Fact]
	public void AnimationEventsTintShowArrowsAndUnlock()
	{
		Load();
		GameController gc = Get<GameController>("GameController");
		gc.PickedColor1 = Color.red;
		gc.PickedColor2 = new Color(0, 0, 1);
		Run("call AnimEvents SetPickedColor1 0", "call AnimEvents SetPickedColor2 1", "call AnimEvents EnableArrow", "call AnimEvents Enablearrow2");
		Assert.Equal(Color.red, Get<SpriteRenderer>("Tint0").color);
		Assert.Equal(new Color(0, 0, 1), Get<SpriteRenderer>("Tint1").color);
		Assert.True(Get("AnimArrow").activeSelf && Get("AnimArrow2").activeSelf);
		Run("call AnimEvents DisableBoxCol");
		Assert.False(Get<BoxCollider2D>("Step1").enabled);
		Assert.True(Get<BoxCollider2D>("Step2").enabled && Get<Step2Cont>("Step2").CanUse && Get("Step2Arrow").activeSelf);
		Run("call AnimEvents LastState");
		Assert.True(Get<Step2Cont>("Step4").CanUse && Get("Step4Arrow").activeSelf);
		Run("call AnimEvents ColorState");
		Assert.True(Get<ColorTool>("ColorL").CanUse && Get("ColorLPick").activeSelf);
	}

	[Fact]
	public void DressUpChoicesShowOneItemOfTheirGroup()
	{
		Load();
		Run("call GameController LastState", "call DressUpPanel ChoiceEyes 2", "call DressUpPanel ChoiceLips 1");
		Assert.Equal("Eyes2", Get<SpriteRenderer>("Eyes").sprite.name);
		Assert.False(Get<Animator>("Eyes").enabled);
		Assert.Equal("Lips1", Get<SpriteRenderer>("Lips").sprite.name);
		foreach (string group in new[] { "Page", "EyesB", "EyesC", "Top", "Bottom", "CC", "CCB", "Head" }) {
			// The panel's method names do not follow the group names, so each group is mapped to
			// its method by hand.
			string method = group == "Page" ? "ChouicePage" : group == "EyesB" ? "ChoiceEyes2" : group == "EyesC" ? "ChoiceEyes3" : group == "CCB" ? "ChouiceCC2" : "Chouice" + group;
			Run("call DressUpPanel " + method + " 1");
			Assert.True(Get(group + "1").activeSelf);
			Assert.False(Get(group + "0").activeSelf);
		}
		// Choosing a top also hides Top6, the top shown after Reset.
		Assert.False(Get("Top6").activeSelf);
	}

	[Fact]
	public void TransitionMarksStepsAndClearsTrans()
	{
		Load();
		Run("call Transition NextTransition");
		Assert.Equal(Color.white, Get<Image>("Mark0").color);
		Assert.NotEqual(Color.white, Get<Image>("Mark1").color);
		// Trans is set first so the check proves DefTrans clears it.
		Get<Animator>("Transition").SetBool("Trans", true);
		Run("call Transition DefTrans");
		Assert.False(Get<Animator>("Transition").GetBool("Trans"));
	}

	[Fact]
	public void StepDressUpAndMarkRules()
	{
		Load();
		// A type 0 step opens only once; type 1 stops after 2; type 4 locks after 6.
		Drag("Step0");
		// Book is hidden so a second Step0 drag that reopened it would show.
		Get("Book").SetActive(false);
		Drag("Step0");
		Assert.False(Get("Book").activeSelf);
		for (int i = 0; i < 3; i++)
			Drag("Step1");
		Assert.Equal(2, Use());
		Run("call AnimEvents LastState");
		for (int i = 0; i < 3; i++)
			Drag("Step4");
		Assert.Equal(6, Use());
		Assert.False(Get<Step2Cont>("Step4").CanUse);

		// Reset hides every item, shows top 6 and bottom 6 and gives the eyes sprite 0.
		Run("call GameController LastState", "call DressUpPanel ChoiceEyes 1", "call DressUpPanel ChouiceTop 2", "call DressUpPanel Reset");
		Assert.True(Get("Top6").activeSelf && Get("Bottom6").activeSelf);
		Assert.False(Get("Top2").activeSelf || Get("Head0").activeSelf || Get("CC0").activeSelf || Get("EyesB0").activeSelf);
		Assert.Equal("Eyes0", Get<SpriteRenderer>("Eyes").sprite.name);

		// Page 0 sets Scale, any other page clears it.
		Run("call DressUpPanel ChouicePage 0");
		Assert.True(Get<Animator>("Character").GetBool("Scale"));
		Run("call DressUpPanel ChouicePage 2");
		Assert.False(Get<Animator>("Character").GetBool("Scale"));

		// NextTransition stays on the last step.
		for (int i = 0; i < 4; i++)
			Run("call Transition NextTransition");
		// Four calls mark Mark0 to Mark3; Mark3 is reddened so a fifth call that stays on the last
		// step turns it white again.
		Get<Image>("Mark3").color = Color.red;
		Run("call Transition NextTransition");
		Assert.Equal(Color.white, Get<Image>("Mark3").color);
		// No error means the fifth call never indexes past the last mark.
		Assert.DoesNotContain("Error", Log.ToString());
	}
}
