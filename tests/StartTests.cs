using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Salon;

/// <summary>Stages, sound, ads, analytics and orientation, from the example's start.</summary>
public class StartTests
{
	[Fact]
	public void StagesShowTheirButtonToolsPanelsAndAds()
	{
		Load();
		Run("call GameController NextState");
		Assert.True(Get("Stage1").activeSelf);
		Assert.False(Get("Stage0").activeSelf);
		Run("call GameController NextState");
		Assert.True(Get<Tool>("Comb").canPick && Get<Tool>("Curler").canPick && Get("CurlerHalo").activeSelf);
		Assert.False(Get<Tool>("Cream").canPick || Get<Tool>("Dryer").canPick);
		// The start ad is shown once, on the second stage change, before any tool panel is
		// swapped.
		Assert.Equal(1, Count("ad Admob_start-unit: shown"));
		Run("call GameController NextState");
		Assert.False(Get("StyleTools").activeSelf);
		Assert.True(Get("ColorTools").activeSelf && Get("ArrowColor").activeSelf);
		Assert.True(Get<Animator>("Transition").GetBool("Trans"));
		Run("call GameController LastState");
		Assert.True(Get("DressUpPanel").activeSelf);
		Assert.False(Get("ProgressBar").activeSelf);
		// Scale is set first so the check below proves GameOverState clears it.
		Get<Animator>("Character").SetBool("Scale", true);
		Run("call GameController GameOverState");
		Assert.True(Get("Ref0").activeSelf && Get("Ref1").activeSelf && Get("GameOverPanel").activeSelf);
		Assert.True(Get<Animator>("Transition").GetBool("GameOver"));
		Assert.False(Get<Animator>("Character").GetBool("Scale"));
		Assert.Equal(1, Count("ad Admob_end-unit: shown"));
	}

	[Fact]
	public void TapPlaysTheTouchSoundAndSoundsPlayAndStop()
	{
		Load();
		Run("down 700 100", "up");
		Assert.True(Get<AudioSource>("TouchSound").isPlaying);
		Run("call MusicManager PlaySound 0");
		Assert.True(Get<AudioSource>("Sound0").isPlaying);
		// After 50 frames the check also covers the touch sound from the earlier tap, so both
		// sources must be off.
		Run("call MusicManager StopSound 0", "frames 50");
		Assert.False(Get<AudioSource>("Sound0").isPlaying || Get<AudioSource>("TouchSound").isPlaying);
		// With musicOn off, neither a tap nor PlaySound may start a sound.
		Get<SoundManager>("MusicManager").musicOn = false;
		Run("down 700 100", "up", "call MusicManager PlaySound 0");
		Assert.False(Get<AudioSource>("Sound0").isPlaying || Get<AudioSource>("TouchSound").isPlaying);
	}

	[Fact]
	public void AdsAreRequestedOnLoadShownWhenLoadedAndRequestedAgainAfterClosing()
	{
		Load();
		// Loading requests the start unit twice but the end unit once.
		Assert.Equal(2, Count("ad Admob_start-unit: requested"));
		Assert.Equal(1, Count("ad Admob_end-unit: requested"));
		Assert.Equal(1, Count("ad Admob_end-unit: loaded"));
		// One frame is enough for the shown end ad to close and be requested again, making two
		// requests.
		Run("call Admob_end TryShow", "frames 1");
		Assert.Equal(1, Count("ad Admob_end-unit: closed"));
		Assert.Equal(2, Count("ad Admob_end-unit: requested"));
		// The end ad, already loaded, shows at once; the start ad shows only a frame later.
		Run("level 1", "call Admob_end TryShow", "call Admob_start TryLoadAndShow");
		Assert.Equal(1, Count("ad Admob_end-unit: shown"));
		Assert.Equal(0, Count("ad Admob_start-unit: shown"));
		Run("frames 1");
		Assert.Equal(1, Count("ad Admob_start-unit: shown"));
		// On iPhone the next level requests the ios end unit instead.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Run("level 1");
		Assert.Equal(1, Count("ad Admob_end-ios-unit: requested"));
	}

	[Fact]
	public void SessionStartsAtWakeAndStopsWhenTheInputEnds()
	{
		// Main ends when this one-line input runs out, so the session is stopped exactly once.
		Console.SetIn(new StringReader("level 1\n"));
		Console.SetOut(Log = new StringWriter());
		Program.Main();
		Assert.Equal(1, Count("analytics: session started"));
		Assert.Equal(1, Count("analytics: session stopped"));
		Assert.NotNull(Get("Analytics"));
	}

	[Fact]
	public void ScreenIsHeldToLandscapeLeftAcrossLevels()
	{
		Load();
		Run("level 1", "show");
		Assert.Contains("screen 800x600 LandscapeLeft", Log.ToString());
		Assert.False(Screen.autorotateToPortrait || Screen.autorotateToPortraitUpsideDown || Screen.autorotateToLandscapeRight);
		Assert.NotNull(Get("RotateFix"));
	}
}
