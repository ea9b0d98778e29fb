/*
 * Shows the saved gear total on this object's text mesh, rereading PlayerPrefs every frame.
 */
using UnityEngine;

public class TotalGearsCollected : MonoBehaviour {

	tk2dTextMesh TotalScore;

	void Start () 
	{
		TotalScore = gameObject.GetComponent<tk2dTextMesh>();
	}
	
	void Update () 
	{
		TotalScore.text = PlayerPrefs.GetInt("TotalGearsCollected").ToString();
		TotalScore.Commit();
	}
}
