/*
 * Lets a UI object be dragged by the pointer, publishing it in a static field for drop targets and
 * returning it to its start position if no target reparented it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragHandeler : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
{
	public static GameObject itemBeingDragged;
	Vector3 startPosition;
	Transform startParent;

	void Start() {
	
	}

	void Update() {
	
	}

	#region IBeginDragHandler implementation

	public void OnBeginDrag (PointerEventData eventData)
	{
		itemBeingDragged = gameObject;
		startPosition = transform.position;
		startParent = transform.parent;
		// Lets raycasts pass through this object so a Slot underneath can receive OnDrop.
		GetComponent<CanvasGroup> ().blocksRaycasts = false;

	}

	#endregion

	#region IDragHandler implementation

	public void OnDrag (PointerEventData eventData)
	{
		transform.position = Input.mousePosition;
	}

	#endregion

	#region IEndDragHandler implementation

	public void OnEndDrag (PointerEventData eventData)
	{
		itemBeingDragged = null;
		GetComponent<CanvasGroup> ().blocksRaycasts = true;
		// A Slot drop changes the parent, so an unchanged parent means no drop was accepted.
		if (transform.parent == startParent) {
			transform.position = startPosition;
		}
	}

	#endregion




	
}
