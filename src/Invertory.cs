/*
 * Rebuilds a text listing of slot contents on Start and on each IHasChanged event, appending each
 * occupied slot's item name followed by " - ", in child order.
 */
using UnityEngine;
using System.Text;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Invertory : MonoBehaviour,IHasChanged
{
	[SerializeField] Transform slots;
	[SerializeField] Text invertoryText;

	void Start ()
	{
		HasChange ();
	}
	
	void Update ()
	{
	
	}
	public void HasChange () {
		StringBuilder builder = new StringBuilder ();

		foreach (Transform slotTransform in slots) {
			GameObject item = slotTransform.GetComponent<Slot> ().item;
			if (item) {
				builder.Append (item.name);
				builder.Append (" - ");
			}
		}

		invertoryText.text = builder.ToString ();
	}
}
