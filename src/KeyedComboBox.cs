/*
 * Shows a fixed set of named keys in a combo box and raises a dispatcher command with the chosen
 * item's value when the user commits a selection. It keeps its list and selection in step with
 * messages from a CameraProperties source. SetHost must run before any selection is committed,
 * because OnSelectionChangeCommitted uses the stored dispatcher. Options-changed messages reload
 * the item list that selections index into, while plain change messages only move the selection.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed class KeyedComboBox : LookupComboBox, IMessageHandler
{
    private EventDispatcher dispatcher;
    /// <summary>
    /// Set only by an options-changed message; its Values are read by the selected index, so the
    /// shown entries must keep the same order.
    /// </summary>
    private NativeApi.ItemList items;

    public KeyedComboBox()
    {
        // Keys run from 0 to 23, with 7, 13, 14 and 22 left out.
        ItemNames.Add(0u, StringResolver.LookupString(1204578826));
        ItemNames.Add(1u, StringResolver.LookupString(1204578920));
        ItemNames.Add(2u, StringResolver.LookupString(1204578935));
        ItemNames.Add(3u, StringResolver.LookupString(1204578884));
        ItemNames.Add(4u, StringResolver.LookupString(1204578905));
        ItemNames.Add(5u, StringResolver.LookupString(1204578743));
        ItemNames.Add(6u, StringResolver.LookupString(1204578691));
        ItemNames.Add(8u, StringResolver.LookupString(1204578705));
        ItemNames.Add(9u, StringResolver.LookupString(1204578717));
        ItemNames.Add(10u, StringResolver.LookupString(1204578799));
        ItemNames.Add(11u, StringResolver.LookupString(1204578768));
        ItemNames.Add(12u, StringResolver.LookupString(1204578609));
        ItemNames.Add(15u, StringResolver.LookupString(1204578578));
        ItemNames.Add(16u, StringResolver.LookupString(1204578656));
        ItemNames.Add(17u, StringResolver.LookupString(1204578670));
        ItemNames.Add(18u, StringResolver.LookupString(1204578687));
        ItemNames.Add(19u, StringResolver.LookupString(1204578637));
        ItemNames.Add(20u, StringResolver.LookupString(1204578651));
        ItemNames.Add(21u, StringResolver.LookupString(1204578492));
        ItemNames.Add(23u, StringResolver.LookupString(1204578461));
    }

    public void SetHost(ref EventDispatcher H) { dispatcher = H; }

    /// Lookup the key of a name.
    public uint FindKey(string n)
    {
        // Linear scan that returns the first entry whose name equals n exactly; a miss returns 0,
        // which is also the key of the first name added, so the two cannot be told apart.
        foreach (KeyValuePair<uint, string> x in ItemNames) {
            if (x.Value == n) return x.Key;
        }
        return 0u;
    }

    /* Send the selected value */
    protected override void OnSelectionChangeCommitted(EventArgs e)
    {
        if (SelectedItem != null) {
            // The command argument comes from items.Values at the selected position, not from
            // ItemNames.
            uint id = (uint)items.Values[this.SelectedIndex];
            dispatcher.Raise(Commands.CommandId.SetWhiteBalance, (IntPtr)id);
        }
    }

    public void HandleMessage(EventSource source, ErrorReport report)
    {
        CameraProperties li = (CameraProperties)source;
        ErrorReport.MessageKind e = report.Kind;
        if (e != ErrorReport.MessageKind.PropertyChanged && e != ErrorReport.MessageKind.PropertyOptionsChanged) {
            return;
        }

        uint evt = (uint)(int)report.Parameter;
        // For this id, a change only reselects the current value, while an options change first
        // reloads items so that the selection can find its entry.
        if (evt == 262u) {
            uint value = li.ShutterSpeed();
            switch (e) {
                case ErrorReport.MessageKind.PropertyChanged:
                    SelectItem(value);
                    return;
                case ErrorReport.MessageKind.PropertyOptionsChanged:
                    items = li.Preview();
                    RefreshItems(ref items);
                    SelectItem(value);
                    return;
            }
            return;
        }

        if (evt == 16778502u && e == ErrorReport.MessageKind.PropertyChanged) {
            NativeApi.NativeStatus status;
            int size;
            // The first call asks only for the size; any nonzero result stops here, before
            // anything is allocated.
            if (NativeApi.Call(li.Handle(), 16778502u, 0, out status, out size) != 0u) {
                return;
            }
            // The unmanaged buffer is freed on each return path below.
            IntPtr data = Marshal.AllocHGlobal(size);
            if (NativeApi.Call(li.Handle(), 16778502u, 0, size, data) != 0u) {
                Marshal.FreeHGlobal(data);
                return;
            }
            byte[] bytes = NativeApi.Call(NativeApi.ReadStruct(data));
            if (NativeApi.Call(li.Handle(), 16777732u, 0, bytes.Length, bytes) != 0u) {
                Marshal.FreeHGlobal(data);
                return;
            }
            // Runs only after the copy succeeded; its result is not checked.
            NativeApi.Call(li.Handle(), 262u, 0, 4, (object)6);
            Marshal.FreeHGlobal(data);
        }
    }
}
