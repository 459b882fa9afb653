/*
 * A drop target that holds at most one item as its first child; a drop onto an empty slot
 * reparents the dragged object here and notifies IHasChanged handlers up the hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Slot : MonoBehaviour,IDropHandler
{
	public GameObject item {

		get {
			if(transform.childCount > 0) {
				return transform.GetChild(0).gameObject;
			}
			return null;
		}
	}

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	#region IDropHandler implementation
	public void OnDrop (PointerEventData eventData)
	{
		if(!item) {
			DragHandeler.itemBeingDragged.transform.SetParent (transform);
		
			ExecuteEvents.ExecuteHierarchy<IHasChanged> (gameObject, null,(x,y)=>x.HasChange());
		}
	}
	#endregion

	
}
