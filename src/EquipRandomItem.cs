using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Randomly pick an item from the database and equip it.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// Does nothing without a target equipment.
		if (equipment == null) return;

		// Items of the first database
		List<InvBaseItem> list = InvDatabase.list[0].items;
		// InvDatabase.list must hold at least one database. An empty one makes the click a no-op.
		if (list.Count == 0) return;

		int maxQuality = 12;

		// Select a random item
		int index = Random.Range(0, list.Count);
		InvBaseItem bi = list[index];

		// Create the item with a random quality and level
		InvGameItem item = new InvGameItem(index, bi);
		// The integer Random.Range excludes 12, so quality is 0 to 11.
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);

		// Equip the newly created item
		equipment.Equip(item);
	}
}
