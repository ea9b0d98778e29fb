using UnityEngine;

/* Create a shared layer for all cameras, eg. MAIN_LAYER.
 * Turning off "Draw Guizmos" will increase performance
 * 
*/
public class CopyGUIText : MonoBehaviour {

	/// <summary>
	/// The source object needs a GUIText, or this throws every frame.
	/// </summary>
	public GameObject copyTextFrom;

	// Update is called once per frame
    void Update()
    {
        // This object also needs its own GUIText.
        guiText.text = copyTextFrom.guiText.text;
    }
}
