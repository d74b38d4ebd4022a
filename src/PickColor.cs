/*
 * Each physics step samples the palette texture at the slider's column and middle row, so slider
 * 128 on a 256-wide palette reads pixel (128, height/2). It applies that color to the listed
 * sprites and images and stores it as picked color 1 or 2 on the controller according to
 * PickedIndex.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickColor : MonoBehaviour {
	public int PickedIndex;
	public Slider ColorPicSlider;
	public GameObject[] ColorChangeObjects;
	public GameObject[] ColorChangeObjectsImage;
	public Image ColorPalette;
	Texture2D colorPaletteTexture;
	private Color PickedColor;
	public GameController controller;


	void Awake () {
		colorPaletteTexture = ColorPalette.sprite.texture;
		ColorPicSlider.maxValue = colorPaletteTexture.width;
		ColorPicSlider.minValue = 0;
		ColorPicSlider.value = ColorPicSlider.minValue;
	}


	void FixedUpdate () {
			PickedColor = colorPaletteTexture.GetPixel
				((int)ColorPicSlider.value, colorPaletteTexture.height / 2);
			foreach (GameObject g in ColorChangeObjects) {
				if (g!= null) {
					g.GetComponent<SpriteRenderer> ().color = PickedColor;
				}
			}
		foreach (GameObject g in ColorChangeObjectsImage) {
			if (g != null) {
				g.GetComponent<Image> ().color = PickedColor;
			}
		}

		if (PickedIndex == 1) {
			controller.PickedColor1 = PickedColor;
		} else if (PickedIndex == 2) {
			controller.PickedColor2 = PickedColor;
		}

		}
	}
