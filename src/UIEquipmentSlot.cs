using UnityEngine;

/// <summary>
/// Extension of the item slot, specific to inventory equipment slots.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	// Observed equipment
	public InvEquipment equipment;

	// Slot on the observed equipment that this UI is supposed to display
	public InvBaseItem.Slot slot;

	// Item shown in the slot is whatever the equipment slot contains
	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	// Attempt to equip the item
	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
