/*
 * Controls one hair piece: it shortens it in steps or swaps its sprite, resets it, shades it while
 * a step-2 tool targets its pivot, and spawns a painting overlay on demand. Painting edits sprite
 * textures in place, so Awake and EnableColorizeTexture write back pixels saved in HairCache under
 * the sprite name, and a reloaded piece starts from the first-stored pixels. The overlay gets a
 * TexturePainter aimed at this piece's renderer, with the left or right picked color from
 * GameController and a side tag that is used to mirror strokes.
 */
using UnityEngine;
using UnityEngine.UI;



    


public class HairManager : MonoBehaviour {

	public Sprite[] HairToChange;
	SpriteRenderer MyHairColorizeRenderer;
	public GameObject MyHairColorizeOBJ;
	public GameObject  MyHairColorizeInit;
	int HairIndex = 0; // for minus hair length.
	public Sprite CurUncolorTexture;
	public Sprite[] MyUncolorTextures;
	public float minHairLenght;
	SpriteRenderer thisSpriteRenderer;
	float startYScale;
	GameController controller;

	public GameObject myPivot;

	public bool leftHair; // just for colorize.

	void Awake () {
		controller = GameObject.Find ("GameController").GetComponent<GameController> ();
		startYScale = transform.localScale.y;
		thisSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		if (MyUncolorTextures.Length > 0) {
			CurUncolorTexture = MyUncolorTextures [0];
		}
		if (HairCache.colorCache.ContainsKey (thisSpriteRenderer.sprite.name)) {				
			thisSpriteRenderer.sprite.texture.SetPixels (
				HairCache.colorCache[thisSpriteRenderer.sprite.name]);
			Debug.Log ("Color.texture.SetPixels");
			thisSpriteRenderer.sprite.texture.Apply ();
		}
	}
		
	

	public void EnableColorizeTexture () {
			if (MyHairColorizeOBJ != null) {
			MyHairColorizeInit = Instantiate (MyHairColorizeOBJ, transform.position, Quaternion.identity) as GameObject;
			MyHairColorizeRenderer = MyHairColorizeInit.GetComponent<SpriteRenderer> ();
			MyHairColorizeRenderer.sprite = CurUncolorTexture;
			// The overlay starts fully transparent and is then centered on this renderer's bounds.
			MyHairColorizeRenderer.color = new Color (1, 1, 1, 0);
			MyHairColorizeInit.transform.SetParent (transform);
			MyHairColorizeInit.transform.position = gameObject.GetComponent<Renderer > ().bounds.center;
			MyHairColorizeInit.transform.localScale = new Vector3 (1, 1, 1);
			TexturePainter texturePainterRef = MyHairColorizeInit.AddComponent<TexturePainter> ();
			texturePainterRef.DestinationSprite = thisSpriteRenderer;
			if (leftHair) {
				texturePainterRef.BrushColor = controller.PickedColor1;
				texturePainterRef.left = true;
			} else {
				texturePainterRef.BrushColor = controller.PickedColor2;
			}

			MyHairColorizeInit.tag = leftHair ? "LeftHair" : "RightHair"; // just for send.

			if (HairCache.grayCache.ContainsKey (MyHairColorizeRenderer.sprite.name)) {
				MyHairColorizeRenderer.sprite.texture.SetPixels
				(HairCache.grayCache [MyHairColorizeRenderer.sprite.name]);
				Debug.Log ("UnColor.texture.SetPixels");
				MyHairColorizeRenderer.sprite.texture.Apply ();
			}
			}
	}

	void FixedUpdate () {
		// Tint only while a step-2 tool is in range and aimed at this piece's pivot; with any
		// other tool the last color stays.
		if (controller.curTool != null && controller.curTool.tag == "State2Tool") {
			if (controller.curTool.GetComponent<Tool> ().IsInUseRadius () && controller.curTool.GetComponent<Tool> ().curTarget == myPivot) {				
				thisSpriteRenderer.color = new Color (0.8f, 0.8f, 1f);// to shade this...
			} else {
				thisSpriteRenderer.color = Color.white;
			}
		}
	}

	public void ChangeHair (int hairType, int index) {
		// Index 0 keeps the current uncolored sprite as it is.
		if (index != 0) {
			CurUncolorTexture = MyUncolorTextures [index];
		}
		switch (hairType) {
		// Each shortening step removes a third of the span from the start scale down to
		// minHairLenght, at most three times; with a start of 1 and a minimum of 0.4 the scale
		// goes 1, 0.8, 0.6, 0.4, and any float overshoot below the minimum is clamped.
		case 0:
		// same texture, different heigth.
			if (transform.localScale.y > minHairLenght && HairIndex < 3) {
				transform.localScale = new Vector3 (transform.localScale.x,
					transform.localScale.y - ((startYScale - minHairLenght) / 3));
				HairIndex++;
			}
			if (transform.localScale.y < minHairLenght) {
				transform.localScale = new Vector3 (transform.localScale.x, 
					minHairLenght);
			}

			break;
		case 1:
			// same height but different Texture.
			thisSpriteRenderer.sprite = HairToChange [index];
			break;
		}
	}
	public void ResetHair () {
		thisSpriteRenderer.sprite = HairToChange [0];
		CurUncolorTexture = MyUncolorTextures [0];
		transform.localScale = new Vector3 (transform.localScale.x, startYScale);
		HairIndex = 0;
	}
}
