/*
 * Shows the current level's kill target, indexing maxZCount by the third underscore-separated part
 * of the scene name.
 */
using UnityEngine;
using UnityEngine.UI;

public class loseGameTextChange : MonoBehaviour
{
	int[] maxZCount = {13,15,20,22,25,27,30,33,35,37,39,41,42,45};
	void Start ()
	{
		string[] split = Application.loadedLevelName.Split('_');
		int levelCorunt = int.Parse(split[2]);
		GetComponent<Text> ().text = maxZCount [levelCorunt] + " KILL UNITS ZOMBIES";
	}

	void Update ()
	{
	
	}
}
