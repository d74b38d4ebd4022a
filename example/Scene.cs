/*
 * Builds the game's two levels in code. Start clears the Player, empties the sprite cache and
 * installs a BuildLevel callback, then loads level 0 and level 1 through it. Keep creates the
 * sound, ad, analytics and rotation objects. Salon creates the camera, the GameController and
 * every stage's objects, storing each reference in a script field so the scripts find one another.
 * Most objects are Things at fixed world positions, and their placeholder sprites come from Art.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part that the game's scenes play: builds each level's objects and sets the scripts'
/// public fields as the scenes wire them. Art is a blank placeholder, made once and reused by every load.
/// The screen is 800 x 600 pixels over 13.3 x 10 units, the origin at its centre.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Sprites by name; only Start empties it, so later level loads reuse the sprites built earlier
	/// in the run.
	/// </summary>
	static Dictionary<string, Sprite> art;

	/// <summary>Starts the game: level 0, which holds what is kept across levels, then the salon.</summary>
	public static void Start()
	{
		Player.Clear();
		art = new Dictionary<string, Sprite>();
		// Player calls this for each level it loads: 0 builds the managers, any other number
		// builds the salon.
		Player.BuildLevel = level => {
			if (level == 0)
				Keep();
			else
				Salon();
		};
		// Level 0 is loaded before level 1, so the objects from Keep already exist when the salon
		// is built.
		Player.LoadLevel(0);
		Player.LoadLevel(1);
	}

	/// <summary>w x h pixels at ppu pixels a unit, in vertical bands of the colours.</summary>
	static Sprite Art(string name, int w, int h, float ppu, params Color[] bands)
	{
		Sprite s;
		// A cached name returns the first sprite made under it, whatever size and colours this
		// call asks for.
		if (art.TryGetValue(name, out s))
			return s;
		Texture2D t = new Texture2D(w, h);
		for (int x = 0; x < w; x++)
			for (int y = 0; y < h; y++)
				t.SetPixel(x, y, bands[x * bands.Length / w]);
		// The size in units is pixels over ppu, so a Plain sprite is 1 x 1 unit, a hair 1 x 2 and
		// the palette 2 x 0.25.
		s = Sprite.Create(t, new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f), ppu);
		s.name = name;
		return art[name] = s;
	}

	static Sprite Plain(string name) { return Art(name, 16, 16, 16, Color.white); }

	static GameObject Obj(string name, float x, float y, Transform parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		// The position is set before parenting and SetParent keeps the world position, so x and y
		// are world coordinates even for children.
		g.transform.position = new Vector3(x, y);
		g.transform.SetParent(parent);
		g.SetActive(active);
		return g;
	}

	/// <summary>An object with a one-unit sprite of its own, or a UI image.</summary>
	static GameObject Thing(string name, float x, float y, Transform parent = null, bool active = true, bool ui = false)
	{
		GameObject g = Obj(name, x, y, parent, active);
		if (ui)
			g.AddComponent<Image>().sprite = Plain(name);
		else
			g.AddComponent<SpriteRenderer>().sprite = Plain(name);
		return g;
	}

	/// <summary>NAME0 .. NAMEn-1 side by side; only the one at shown is active.</summary>
	static GameObject[] Row(string name, int n, float x, float y, Transform parent = null, int shown = -1, bool ui = false)
	{
		// Items step 0.5 units right from x; a shown below 0 activates every item, any other value
		// only that index, so a shown of n or more starts all of them inactive.
		return Enumerable.Range(0, n).Select(i => Thing(name + i, x + 0.5f * i, y, parent, shown < 0 || i == shown, ui)).ToArray();
	}

	static void Keep()
	{
		GameObject music = Obj("MusicManager", 0, 0);
		SoundManager sound = music.AddComponent<SoundManager>();
		sound.BgMusic = Obj("BgMusic", 0, 0, music.transform).AddComponent<AudioSource>();
		sound.OnTouchSound = Obj("TouchSound", 0, 0, music.transform).AddComponent<AudioSource>();
		sound.Audios = new[] { Obj("Sound0", 0, 0, music.transform).AddComponent<AudioSource>() };
		foreach (string name in new[] { "Admob_start", "Admob_end" }) {
			AdModController ad = Obj(name, 0, 0).AddComponent<AdModController>();
			ad.Android_id = name + "-unit";
			ad.Ios_id = name + "-ios-unit";
			// Only the start ad preloads; each unit id is built from the object name, for example
			// Admob_end-unit.
			ad.PreloadAdOnStart = name == "Admob_start";
		}
		GameObject analytics = Obj("Analytics", 0, 0);
		// The analytics script and the plug-in component sit on one object, the plug-in reached
		// through componentAnalitycs.
		analytics.AddComponent<Analitycs>().componentAnalitycs = analytics.AddComponent<GoogleAnalyticsV4>();
		Obj("RotateFix", 0, 0).AddComponent<RotateFix>();
	}

	/// <summary>A tool on the bottom row, with its arrows and the use sound.</summary>
	static T Tool<T>(string name, float x, Transform parent, params GameObject[] targets) where T : Tool
	{
		// Tools sit on the bottom row at y -4, each with a default 1 x 1 box collider matching its
		// one-unit sprite; both arrows start hidden one unit above it.
		GameObject g = Thing(name, x, -4, parent);
		g.AddComponent<BoxCollider2D>();
		T t = g.AddComponent<T>();
		t.Targets = targets.ToList();
		t.ArrowPick = Thing(name + "Pick", x, -3, parent, false);
		t.ArrowTarget = Thing(name + "Target", x, -3, parent, false);
		t.HasSound = true;
		return t;
	}

	static HairManager Hair(string name, float x, bool left, GameObject overlay)
	{
		Color dark = new Color(0.4f, 0.25f, 0.1f), grey = new Color(0.5f, 0.5f, 0.5f);
		GameObject g = Obj(name, x, 1.5f);
		// The renderer starts on the straight sprite, entry 0 of HairToChange; entry 1 is curly,
		// and MyUncolorTextures holds the grey versions in the same order.
		Sprite hair = g.AddComponent<SpriteRenderer>().sprite = Art(name, 32, 64, 32, dark);
		g.AddComponent<Animator>();
		HairManager h = g.AddComponent<HairManager>();
		h.HairToChange = new[] { hair, Art(name + "Curly", 32, 64, 32, dark) };
		h.MyUncolorTextures = new[] { Art(name + "Grey", 32, 64, 32, grey), Art(name + "CurlyGrey", 32, 64, 32, grey) };
		h.minHairLenght = 0.4f;
		h.leftHair = left;
		h.MyHairColorizeOBJ = overlay;
		// The pivot is a child half a unit above the hair's centre at y 1.5; the stage 2 tools
		// take these pivots as targets.
		h.myPivot = Obj(name + "Pivot", x, 2, g.transform);
		return h;
	}

	static void Salon()
	{
		GameObject cam = Obj("Main Camera", 0, 0);
		// z -10 and the MainCamera tag make this Camera.main, which At and the screen-to-world
		// conversions depend on.
		cam.transform.position = new Vector3(0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		GameController gc = Obj("GameController", 0, 0).AddComponent<GameController>();
		Slider bar = gc.Progressbar = Obj("ProgressBar", 0, 4.5f, null, false).AddComponent<Slider>();
		gc.stateBtns = Row("Stage", 4, -6, 4.5f, null, 0);
		gc.Transition = Obj("Transition", 3, 4.5f).AddComponent<Animator>();
		// The four marks are UI images, all shown and greyed, and are handed to the TransChange on
		// the transition object.
		Image[] marks = Row("Mark", 4, 3, 4.5f, null, -1, true).Select(m => m.GetComponent<Image>()).ToArray();
		foreach (Image m in marks)
			m.color = new Color(0.5f, 0.5f, 0.5f);
		gc.Transition.gameObject.AddComponent<TransChange>().StepsSprite = marks;
		gc.CharacterAnim = Obj("Character", 0, 0).AddComponent<Animator>();
		gc.refDirect = Obj("Referrals", 0, -4.5f).AddComponent<RefDirect>();
		// A shown of 2 is past the last index, so both referral buttons start inactive.
		gc.refDirect.RefButtons = Row("Ref", 2, 0, -4.5f, null, 2);
		gc.GameOverActive = new[] { Thing("GameOverPanel", 0, 0, null, false) };

		GameObject overlay = Obj("HairOverlay", 0, 0);
		overlay.AddComponent<SpriteRenderer>().sortingOrder = 10;
		// One overlay, drawn at sortingOrder 10, is registered with Player.Prefab and given to
		// both hairs.
		Player.Prefab(overlay);
		HairManager hairL = Hair("HairL", -1.5f, true, overlay), hairR = Hair("HairR", 1.5f, false, overlay);
		gc.ResetState3 = new[] { hairL.gameObject, hairR.gameObject };

		// Stage 0: the care tools, chained through NextTool; targets in two columns on the left.
		ToolT1 cream = Tool<ToolT1>("Cream", -6, null, Thing("Spot0", -6, 3), Thing("Spot1", -4.5f, 3));
		ToolT2 sponge = Tool<ToolT2>("Sponge", -4.5f, null, Thing("Dirt", -6, 1.5f), Thing("Clean", -4.5f, 1.5f, null, false));
		ToolT3 scissors = Tool<ToolT3>("Scissors", -3, null, Thing("Tangle0", -6, 0), Thing("Tangle1", -4.5f, 0));
		ToolT4 dryer = Tool<ToolT4>("Dryer", -1.5f, null, Thing("Wet0", -6, -1.5f), Thing("Wet1", -4.5f, -1.5f));
		// Only the cream starts pickable; the NextTool links below chain cream, sponge, scissors
		// and dryer in that order.
		cream.canPick = true;
		cream.TargetUsingSprite = Plain("Creamed");
		sponge.Targets[0].tag = "shit";
		// Each tangle links to one hair: Tangle0 to the left, Tangle1 to the right.
		scissors.Targets[0].AddComponent<HairLink>().Myhair = new[] { hairL.gameObject };
		scissors.Targets[1].AddComponent<HairLink>().Myhair = new[] { hairR.gameObject };
		scissors.UseInt = 1;
		scissors.ToActiveOnUse = new[] { Thing("Snips", -3, 0, null, false) };
		foreach (GameObject t in dryer.Targets)
			t.AddComponent<Animator>();
		dryer.UseInt = 2;
		dryer.ToActiveOnUse = new[] { Thing("Steam", -3, -1.5f, null, false) };
		dryer.ToDeActiveOnUse = new[] { Thing("Drops", -3, -2, null) };
		cream.NextTool = sponge;
		sponge.NextTool = scissors;
		scissors.NextTool = dryer;
		foreach (Tool t in new Tool[] { cream, sponge, scissors, dryer })
			t.ProgressBar = bar;
		gc.ToolState1CantPick = new[] { cream.gameObject, sponge.gameObject, scissors.gameObject, dryer.gameObject };

		// Stage 2: the hair tools.
		GameObject style = Obj("StyleTools", 0, 0);
		ToolT5 comb = Tool<ToolT5>("Comb", 0.5f, style.transform, hairL.myPivot, hairR.myPivot);
		ToolT5 curler = Tool<ToolT5>("Curler", 2, style.transform, hairL.myPivot, hairR.myPivot);
		// Both are set to 1, the index the curly sprites have in each hair's arrays.
		curler.hairType = curler.hairIndex = 1;
		foreach (ToolT5 t in new[] { comb, curler }) {
			t.gameObject.tag = "State2Tool";
			// t.name is the object's name, so the held sprites are CombHeld and CurlerHeld; each
			// halo sits under its tool at y -3.5.
			t.spriteOnPick = Plain(t.name + "Held");
			t.halo = Thing(t.name + "Halo", t.transform.position.x, -3.5f, style.transform, false);
			t.AllTools = new Tool[] { comb, curler };
		}
		gc.ToolState1 = new[] { comb.gameObject, curler.gameObject };

		// Stage 3: palettes and colour tools.
		GameObject colour = Obj("ColorTools", 0, 0, null, false);
		// The ColorTools parent is built inactive, so every palette, slider, swatch and colour
		// tool below stays inactive in the hierarchy until it is switched on.
		ColorTool[] colourTools = new ColorTool[2];
		for (int i = 0; i < 2; i++) {
			string side = i == 0 ? "L" : "R";
			float x = i == 0 ? -1.5f : 1.5f;
			GameObject palette = Obj("Palette" + side, x, -1.5f, colour.transform);
			PickColor pick = palette.AddComponent<PickColor>();
			pick.PickedIndex = i + 1;
			pick.controller = gc;
			pick.ColorPalette = palette.AddComponent<Image>();
			// Both palettes get the one cached Palette sprite, because the second call returns the
			// first.
			pick.ColorPalette.sprite = Art("Palette", 32, 4, 16, Color.red, new Color(1, 1, 0), new Color(0, 0.8f, 0), new Color(0.2f, 0.4f, 1));
			pick.ColorPicSlider = Obj("Slider" + side, x, -2, colour.transform).AddComponent<Slider>();
			pick.ColorChangeObjects = new[] { Thing("Swatch" + side, x - 0.5f, -2.5f, colour.transform) };
			pick.ColorChangeObjectsImage = new[] { Thing("SwatchImage" + side, x + 0.5f, -2.5f, colour.transform, true, true) };
			// Colour tools sit at x 3.5 and 5 on the bottom row, while each side's palette,
			// slider, swatches and target arrow use x -1.5 for the left and 1.5 for the right.
			ColorTool t = colourTools[i] = Thing("Color" + side, 3.5f + 1.5f * i, -4, colour.transform).AddComponent<ColorTool>();
			t.gameObject.AddComponent<BoxCollider2D>();
			t.leftHair = i == 0;
			t.controller = gc;
			// Both colour tools take the two hair objects as targets, through the same array as
			// gc.ResetState3.
			t.Targets = gc.ResetState3;
			t.ArrowPick = Thing("Color" + side + "Pick", t.transform.position.x, -3, colour.transform, false);
			t.ArrowTarget = Thing("Color" + side + "Target", x, 3, colour.transform, false);
		}
		colourTools[0].NextTool = colourTools[1];
		// Only the right tool gets the next button; the left one reaches it through NextTool.
		colourTools[1].btnNext = Thing("BtnNext", 6, -4, colour.transform, false);
		gc.colorToolL = colourTools[0];
		gc.StateTool = new[] { style, colour };
		gc.ArrowOnstate3 = Thing("ArrowColor", 3.5f, -3.5f, null, false);

		// Steps of types 0 to 4 on the right, sharing one Animator, and the animation events.
		Animator model = Obj("Model", 6, 2.5f).AddComponent<Animator>();
		Step2Cont[] steps = new Step2Cont[5];
		for (int i = 0; i < 5; i++) {
			// Two columns at x 3.5 and 5, rows at y 4, 2.5 and 1: Step3 (i = 3) lands at (5, 2.5),
			// and Step4 is alone at (3.5, 1).
			GameObject g = Thing("Step" + i, 3.5f + 1.5f * (i % 2), 4 - 1.5f * (i / 2));
			g.AddComponent<BoxCollider2D>();
			steps[i] = g.AddComponent<Step2Cont>();
			steps[i].Type = i;
			steps[i].anim = model;
			steps[i].arrow = Thing("Step" + i + "Arrow", g.transform.position.x, g.transform.position.y + 0.6f, null, false);
		}
		// Only step 0 starts usable with its arrow shown; the links run from step 0 to 1 and from
		// 2 to 3.
		steps[0].CanUse = true;
		steps[0].arrow.SetActive(true);
		steps[0].book = Thing("Book", 6, 4, null, false);
		steps[0].NextTool = steps[1];
		steps[2].NextTool = steps[3];
		steps[2].GetComponent<BoxCollider2D>().enabled = false;
		AnimScript events = Obj("AnimEvents", 0, 0).AddComponent<AnimScript>();
		events.controller = gc;
		// Step 1's collider goes in as boxcol, and step 2's, disabled above, as boxcolToEnable.
		events.boxcol = new[] { steps[1].GetComponent<BoxCollider2D>() };
		events.boxcolToEnable = new[] { steps[2].GetComponent<BoxCollider2D>() };
		events.Arrow = Thing("AnimArrow", 3.5f, 0, null, false);
		events.Arrow2 = Thing("AnimArrow2", 5, 0, null, false);
		events.Object = Row("Tint", 2, 5, -1);
		events.NextTool = new[] { steps[2].gameObject, steps[4].gameObject, colourTools[0].gameObject };

		// The dress-up panel, opened by LastState.
		GameObject panel = Obj("DressUpPanel", 0, 0, null, false);
		// Everything below is parented to this inactive panel, so all of it stays inactive in the
		// hierarchy until the panel is switched on.
		gc.DressUpPanel = panel;
		gc.ObjToDeactive = new[] { colour };
		gc.ObjToAactive = new[] { Thing("BtnGameOver", 6, -4, null, false) };
		gc.GameOverDeactive = new[] { panel };
		DressUpManager d = panel.AddComponent<DressUpManager>();
		Transform p = panel.transform;
		// The panel's scripts drive the same Animator as gc.CharacterAnim.
		d.CharAnim = gc.CharacterAnim;
		d.eyesObj = Thing("Eyes", 0, 2, p);
		d.eyesObj.AddComponent<Animator>();
		d.Eyes1Sprite = new[] { Plain("Eyes0"), Plain("Eyes1"), Plain("Eyes2") };
		// The eyes renderer swaps its own Eyes sprite for Eyes0, the first of the three choices.
		d.eyesObj.GetComponent<SpriteRenderer>().sprite = d.Eyes1Sprite[0];
		d.LipsObj = Thing("Lips", 0, 1, p);
		d.LipsSprite = new[] { Plain("Lips0"), Plain("Lips1") };
		d.eyesObj2 = Row("EyesB", 2, 1, 2, p, 0);
		d.eyesObj3 = Row("EyesC", 2, 2, 2, p, 0);
		d.Pages = Row("Page", 3, -6, 4, p, 0);
		// Tops and bottoms have seven items with only the last, index 6, shown; the other rows
		// show their first item.
		d.Tops = Row("Top", 7, -3, 0, p, 6);
		d.bottoms = Row("Bottom", 7, -3, -1, p, 6);
		d.CC = Row("CC", 2, 2, 0, p, 0);
		d.CC2 = Row("CCB", 2, 2, -1, p, 0);
		d.head = Row("Head", 2, 0, 3, p, 0);
	}
}
