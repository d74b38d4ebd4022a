using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Salon;

/// <summary>Styling and colouring at stages 2 and 3, and the rules they rest on.</summary>
public class HairTests
{
	static Texture2D Texture(string name) { return Get<SpriteRenderer>(name).sprite.texture; }
	static TexturePainter Painter(string hair) { return Get<HairManager>(hair).MyHairColorizeInit.GetComponent<TexturePainter>(); }

	/// <summary>Stage 3, the left colour tool enabled by its animation event and picked.</summary>
	static void PickLeftColourTool()
	{
		Stage(3);
		Run("call AnimEvents ColorState");
		Drag("ColorL");
	}

	/// <summary>Presses on the hair's upper half, moves to its lower half, releases, and waits for the recount.</summary>
	static void Paint(float x)
	{
		// HairL at x = -1.5 is screen x 310, and HairR is at 490. The hair spans y 330–450, so 420
		// is in its upper half and 360 in its lower half.
		Run("down " + x + " 420", "move " + x + " 360", "up", "frames 30");
	}

	[Fact]
	public void HairToolsShortenSwapShadeAndReset()
	{
		Load();
		Stage(2);
		Drag("Comb", "HairLPivot");
		// Each comb use shortens by 0.2: 1 → 0.8.
		Assert.Equal(0.8f, Get("HairL").transform.localScale.y, 4);
		// Hovering a hair without releasing tints only that hair. The other styling tool goes home
		// and shows its halo.
		Run("down " + At("Curler"), "move " + At("HairRPivot"), "frames 1");
		Assert.Equal(new Color(0.8f, 0.8f, 1f), Get<SpriteRenderer>("HairR").color);
		Assert.Equal(Color.white, Get<SpriteRenderer>("HairL").color);
		Assert.Equal(new Vector3(0.5f, -4), Get("Comb").transform.position);
		Assert.True(Get("CombHalo").activeSelf);
		Run("up");
		Assert.Equal("HairRCurly", Get<SpriteRenderer>("HairR").sprite.name);
		Assert.Equal("HairRCurlyGrey", Get<HairManager>("HairR").CurUncolorTexture.name);
		Run("call GameController Reset");
		Assert.Equal("HairR", Get<SpriteRenderer>("HairR").sprite.name);
		Assert.Equal("HairRGrey", Get<HairManager>("HairR").CurUncolorTexture.name);
		Assert.Equal(1, Get("HairL").transform.localScale.y);
	}

	[Fact]
	public void SlidersPickPaletteColoursForTheTintsAndTheController()
	{
		Load();
		Stage(3);
		// On the 32 px palette in bands of 8, slider 10 falls in band 1 (yellow) and 20 in band 2
		// (green).
		Run("frames 1", "slide SliderL 10", "slide SliderR 20", "frames 1");
		Color yellow = new Color(1, 1, 0), green = new Color(0, 0.8f, 0);
		Assert.Equal(yellow, Get<SpriteRenderer>("SwatchL").color);
		Assert.Equal(yellow, Get<Image>("SwatchImageL").color);
		Assert.Equal(yellow, Get<GameController>("GameController").PickedColor1);
		Assert.Equal(green, Get<GameController>("GameController").PickedColor2);
		Run("slide SliderL 99", "frames 1");
		// 99 is clamped to 32, the palette width, and that value picks red.
		Assert.Equal(32, Get<Slider>("SliderL").value);
		Assert.Equal(Color.red, Get<GameController>("GameController").PickedColor1);
	}

	[Fact]
	public void PaintingEachSideFillsTheBarAndHandsOnToBtnNext()
	{
		Load();
		PickLeftColourTool();
		// The overlay starts fully transparent.
		Assert.Equal(0, Painter("HairL").GetComponent<SpriteRenderer>().color.a);
		// A single dab without moving paints some, but not all, of the 32 × 64 = 2048 grey pixels.
		Run("down 310 420", "up", "frames 30");
		Slider bar = Get<Slider>("ProgressBar");
		// 2037 is 11 short of 2048, so the hair is not yet counted as done.
		Assert.InRange(bar.value, 1, 2037);
		Assert.Equal(2048, bar.maxValue);
		Assert.False(Get("ColorRPick").activeSelf);
		Paint(310);
		Assert.Equal(Color.red, Texture("HairL").GetPixel(5, 5));
		Assert.Equal(Color.red, Painter("HairL").GetComponent<SpriteRenderer>().sprite.texture.GetPixel(30, 60));
		Assert.True(Get<ColorTool>("ColorR").CanUse && Get("ColorRPick").activeSelf);
		Assert.False(Get("BtnNext").activeSelf);
		Drag("ColorR");
		Paint(490);
		Assert.True(Get("BtnNext").activeSelf);
	}

	[Fact]
	public void ReplayGivesTheUnpaintedHairAndAFreshOverlay()
	{
		Load();
		Color dark = Texture("HairL").GetPixel(5, 5);
		PickLeftColourTool();
		Paint(310);
		// Scene reuses the same cached sprites on every load, yet replay must show the unpainted
		// colour.
		Run("level 1", "frames 1");
		Assert.Equal(dark, Texture("HairL").GetPixel(5, 5));
		PickLeftColourTool();
		Run("frames 1");
		// A fresh overlay counts all 32 × 64 = 2048 pixels as grey.
		Assert.Equal(2048, Painter("HairL").TotalGrayscalePixelsLeft);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), Painter("HairL").GetComponent<SpriteRenderer>().sprite.texture.GetPixel(5, 5));
	}

	[Fact]
	public void PaintAndCountRules()
	{
		// Only visible, exactly grey pixels above the threshold count; nothing is done on 0 of 0.
		Load();
		Stage(3);
		Run("call AnimEvents ColorState", "down " + At("ColorL"));
		Assert.True(Get<ColorTool>("ColorL").CanUse);
		Texture2D grey = Painter("HairL").GetComponent<SpriteRenderer>().sprite.texture;
		grey.SetPixel(0, 0, new Color(0.5f, 0.5f, 0.5f, 0));
		grey.SetPixel(1, 0, new Color(0.5f, 0.5f, 0.4f));
		grey.SetPixel(2, 0, new Color(0.1f, 0.1f, 0.1f));
		grey.SetPixel(3, 0, new Color(0.25f, 0.25f, 0.25f));
		grey.SetPixel(4, 0, new Color(0.75f, 0.75f, 0.75f));
		Run("up");
		// Pixels 0, 1 and 2 (transparent, not exactly grey, below the threshold) drop out: 2048 -
		// 3 = 2045.
		Assert.Equal(2045, Painter("HairL").TotalGrayscalePixels);

		// The overlay blend (brush 0.8: grey 0.25 gives 0.4, 0.75 gives 0.9), into both textures, only on grey pixels.
		Painter("HairL").BrushColor = new Color(0.8f, 0.5f, 0.5f);
		Run("down 310 420", "up");
		Assert.Equal(0.4f, grey.GetPixel(3, 0).r, 5);
		Assert.Equal(0.9f, grey.GetPixel(4, 0).r, 5);
		Assert.Equal(0.9f, Texture("HairL").GetPixel(4, 0).r, 5);
		Assert.Equal(new Color(0.5f, 0.5f, 0.4f), grey.GetPixel(1, 0));
		Assert.Equal(new Color(0.4f, 0.25f, 0.1f), Texture("HairL").GetPixel(1, 0));

		// Done within 10 of full, not before.
		Color[] pixels = grey.GetPixels();
		for (int i = 0; i < pixels.Length; i++)
			pixels[i] = i < 11 ? new Color(0.5f, 0.5f, 0.5f) : Color.red;
		grey.SetPixels(pixels);
		Run("frames 30");
		Assert.True(Get<ColorTool>("ColorL").CanUse);
		grey.SetPixel(0, 0, Color.red);
		Run("frames 30");
		Assert.False(Get<ColorTool>("ColorL").CanUse);

		// The brush: radius 30, column 18 spans 24 rows each way.
		Texture2D wide = new Texture2D(100, 100);
		wide.SetPixels(Enumerable.Repeat(new Color(0.5f, 0.5f, 0.5f), 10000).ToArray());
		Painter("HairL").Circle(wide, 50, 50, 30, Color.red);
		Assert.Equal(Color.red, wide.GetPixel(68, 74));
		Assert.Equal(0.5f, wide.GetPixel(68, 75).g);
		Assert.Equal(Color.red, wide.GetPixel(32, 26));
		Assert.Equal(0.5f, wide.GetPixel(32, 25).g);

		// Shortening stops after three uses and never goes below the minimum.
		Load();
		Stage(2);
		// The fourth drag changes nothing: 1 - 3 × 0.2 = 0.4, the minimum.
		for (int i = 0; i < 4; i++)
			Drag("Comb", "HairLPivot");
		Assert.Equal(0.4f, Get("HairL").transform.localScale.y, 5);
		Assert.True(Get("HairL").transform.localScale.y >= 0.4f);
	}
}
