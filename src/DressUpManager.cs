/*
 * Drives a dress-up screen. Most picker methods hide every object in one category and then show
 * the chosen index, so at most one item per category is visible. The index must be within that
 * array. Eyes and lips instead swap the sprite on a single renderer. ChouicePage shows one page
 * and sets the character Animator's Scale bool true only for page 0. Reset hides all category
 * items, restores the first eye sprite and shows item 6 of both Tops and bottoms.
 */
using UnityEngine;

public class DressUpManager : MonoBehaviour {


	public GameObject eyesObj;
	public Sprite[] Eyes1Sprite;
	public GameObject[] eyesObj2;
	public GameObject[] eyesObj3;

	public GameObject LipsObj;
	public Sprite[] LipsSprite;


	public GameObject[] Pages;
	public GameObject[] Tops;
	public GameObject[] bottoms;
	public GameObject[] CC;
	public GameObject[] CC2;
	public GameObject[] head;

	public Animator CharAnim;


	public void ChouicePage(int index)
	{
		foreach (GameObject OBJ in Pages) {
			OBJ.SetActive (false);
		}
		Pages [index].SetActive (true);

		if (index == 0) {
			CheckAnim (true);
		} else {
			CheckAnim (false);
		}
	}
	public void ChoiceEyes(int index)
	{
		// Once disabled here, the eye Animator is not turned back on by any method in this class,
		// Reset included.
		eyesObj.GetComponent<Animator> ().enabled = false;
		eyesObj.GetComponent<SpriteRenderer> ().sprite = Eyes1Sprite [index];
	}
	public void ChoiceLips(int index)
	{
		LipsObj.GetComponent<SpriteRenderer> ().sprite = LipsSprite [index];
	}
	public void ChoiceEyes2(int index)
	{	
		foreach (GameObject OBJ in eyesObj2) {
			OBJ.SetActive (false);
		}
		eyesObj2 [index].SetActive (true);
	}
	public void ChoiceEyes3(int index)
	{	
		foreach (GameObject OBJ in eyesObj3) {
			OBJ.SetActive (false);
		}
		eyesObj3 [index].SetActive (true);
	}
	public void ChouiceTop(int index)
	{

		foreach (GameObject OBJ in Tops) {
			OBJ.SetActive (false);
		}
		Tops [index].SetActive (true);
	}
	public void ChouiceBottom(int index)
	{
		foreach (GameObject OBJ in bottoms) {
			OBJ.SetActive (false);
		}
		bottoms [index].SetActive (true);

	}
	public void ChouiceCC(int index)
	{
		foreach (GameObject OBJ in CC) {
			OBJ.SetActive (false);
		}
		CC [index].SetActive (true);


	}
	public void ChouiceCC2(int index)
	{
		foreach (GameObject OBJ in CC2) {
		OBJ.SetActive (false);
		}
		CC2 [index].SetActive (true);
	}
	public void ChouiceHead(int index)
	{
		foreach (GameObject OBJ in head) {
			OBJ.SetActive (false);
		}
		head [index].SetActive (true);
	}

	private void CheckAnim(bool scale)
	{
		// SetBool is only called when the stored value differs from the requested one.
		if (CharAnim.GetBool ("Scale") != scale) {
			CharAnim.SetBool ("Scale", scale);
		}
	}

	/// <summary>
	/// Unity also calls a method with this name in the editor when the component is added or reset.
	/// Tops and bottoms need at least seven entries for the default outfit at index 6.
	/// </summary>
	public void Reset()
	{
		foreach (GameObject OBJ in head) {
			OBJ.SetActive (false);
		}
		foreach (GameObject OBJ in Tops) {
			OBJ.SetActive (false);
		}

		foreach (GameObject OBJ in bottoms) {
			OBJ.SetActive (false);
		}

		foreach (GameObject OBJ in CC) {
			OBJ.SetActive (false);
		}

		foreach (GameObject OBJ in CC2) {
			OBJ.SetActive (false);
		}

		foreach (GameObject OBJ in eyesObj2) {
			OBJ.SetActive (false);
		}

		foreach (GameObject OBJ in eyesObj3) {
			OBJ.SetActive (false);
		}

		eyesObj.GetComponent<SpriteRenderer> ().sprite = Eyes1Sprite [0];

		bottoms [6].SetActive (true);
		Tops [6].SetActive (true);
	}
}
