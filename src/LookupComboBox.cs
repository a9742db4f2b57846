using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// ComboBox that shows the names in ItemNames for numeric ids. Ids with no entry, or whose name is
/// 選択無し, are never listed.
/// </summary>
public class LookupComboBox : System.Windows.Forms.ComboBox
{
    protected Dictionary<UInt32, string> ItemNames = new Dictionary<UInt32, string>();

    public LookupComboBox() { }
    protected void SelectItem(UInt32 id)
    {
        // Calls from other threads are re-run on the UI thread through Invoke.
        if (this.InvokeRequired) { this.Invoke(new SelectItemInvoker(SelectItem), new object[] { id }); return; }
        string name; if (ItemNames.TryGetValue(id, out name) && !name.Equals("選択無し"))
        {
            // On an empty list the name is added first so the selection can take.
            if (this.Items.Count == 0) { this.Items.Add(name); }
            this.SelectedItem = name;
            // Only for a control whose ToString() contains "Frame Rates": when the name is not
            // among the items, the list is replaced by that single name.
            if ((string)this.SelectedItem != name && this.ToString().Contains("Frame Rates"))
            {
                this.Items.Clear();
                this.Items.Add(name);
                this.SelectedItem = name;
            }
        }
    }
    protected void RefreshItems(ref NativeApi.ItemList list)
    {
        if (this.InvokeRequired) { this.Invoke(new RefreshItemsInvoker(RefreshItems), new object[] { list }); return; }
        // The control is disabled when the list is empty.
        this.Enabled = list.Count != 0;
        Items.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            string name; if (ItemNames.TryGetValue((UInt32)list.Values[i], out name) && !name.Equals("選択無し"))
            {
                this.Items.Add(name);
            }
        }
    }
    delegate void SelectItemInvoker(UInt32 id);
    delegate void RefreshItemsInvoker(ref NativeApi.ItemList list);
}
