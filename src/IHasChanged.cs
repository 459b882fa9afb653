using UnityEngine.EventSystems;

/// <summary>
/// Raised by Slot.OnDrop on the nearest parent that holds the inventory, so it can refresh.
/// </summary>
public interface IHasChanged : IEventSystemHandler
{
	void HasChange ();
}
