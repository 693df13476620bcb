// Stand-in for the NGUI plug-in's example inventory (not NGUI): item kinds in databases, game
// items, equipment with one item per slot, and the slot widget that shows and swaps an item.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
    public enum Slot { None, Weapon, Shield, Body, Head, Hands, Feet }

    public int id;
    public string name;
    public Slot slot;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
}

public class InvGameItem
{
    public enum Quality { Poor, Plain, Common, Fine, Good, Great, Rare, Choice, Superb, Heroic, Mythic, Unique }

    public InvGameItem(int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }

    public int id;
    public InvBaseItem baseItem;
    public Quality quality = Quality.Common;
    public int itemLevel = 1;

    public string name { get { return quality + " " + baseItem.name; } }
}

public class InvDatabase : MonoBehaviour
{
    public static List<InvDatabase> list = new List<InvDatabase>();

    public List<InvBaseItem> items = new List<InvBaseItem>();

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    public static InvBaseItem FindByID(int id)
    {
        foreach (InvDatabase db in list)
            foreach (InvBaseItem item in db.items)
                if (item.id == id) return item;
        return null;
    }
}

public class InvEquipment : MonoBehaviour
{
    Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    /// <summary>Puts the item into its slot; returns the item it replaced.</summary>
    public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

    /// <summary>An item of another slot is refused and handed back.</summary>
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        if (item != null && item.baseItem.slot != slot) return item;
        InvGameItem old = GetItem(slot);
        items[slot] = item;
        Debug.Log("Equipped " + (item == null ? "nothing" : item.name) + " in " + slot);
        return old;
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot) { return items.TryGetValue(slot, out InvGameItem item) ? item : null; }
}

/// <summary>Its label shows the observed item; a click swaps the cursor's item with the slot's.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
    static InvGameItem held;

    public UILabel label;

    protected abstract InvGameItem observedItem { get; }
    protected abstract InvGameItem Replace(InvGameItem item);

    void OnClick() { held = Replace(held); }

    void Update()
    {
        InvGameItem item = observedItem;
        if (label != null) label.text = item == null ? "" : item.name;
    }
}
