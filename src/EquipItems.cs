using UnityEngine;

/// <summary>
/// This script serves to demonstrate how to equip items on startup.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// IDs of the items to equip.
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		// With no IDs nothing is equipped, but the component is still removed.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// Ensure the InvEquipment exists
			InvEquipment eq = GetComponent<InvEquipment>();
			// Adds the equipment component when it is missing.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			int maxQuality = 12;

			// Randomize each item
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				// Unknown IDs are logged and skipped, and the rest are still equipped.
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem(id, bi);
					// The integer Random.Range excludes the maximum, so quality is 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// One-shot: removes itself after the first Start.
		Destroy(this);
	}
}
