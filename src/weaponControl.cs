using UnityEngine;

public class weaponControl : MonoBehaviour {
	public GameObject[] weapon;
	public int i;

	// Use this for initialization
	void Start () {
		setWeapon (i);
	}

	/// <summary>
	/// Shows only weapon[_i] and hides the rest. An index outside the array hides all of them.
	/// </summary>
	public void setWeapon(int _i)
	{
		for (int a = 0; a < weapon.Length; a++) {
			if(a == _i)
			{	
				weapon[a].SetActive(true);
			}
			else
			{
				weapon[a].SetActive(false);
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
	
}
