/*
 * Turns step images white one at a time on each NextTransition call, stopping at the last, and
 * clears the Animator Trans flag.
 */
using UnityEngine;
using UnityEngine.UI;
public class TransChange : MonoBehaviour {
    public Image[] StepsSprite;
    int index;
   
    public void NextTransition()
    {
        StepsSprite[index].color = Color.white;
        if (index < StepsSprite.Length-1)
        {
            index++;
		} 
    }
    public void DefTrans()
    {
        gameObject.GetComponent<Animator>().SetBool("Trans", false);
    }
}
