/*
 * Fills a lookup combo box with labels keyed by numeric codes and keeps it in step with one camera
 * property, which HandleMessage identifies by parameter 1030. Change messages re-read the current
 * value and select it. Description-change messages first reload the list of allowed values from
 * the camera. When the user commits a choice, the selected value is sent back through the
 * dispatcher that SetHost supplied, so SetHost must be called before the user can pick an item.
 */
using System;

internal sealed class ErrorCodeComboBox : LookupComboBox, IMessageHandler
{
    /// <summary>
    /// Set only by SetHost and used by OnSelectionChangeCommitted, so raising a command needs
    /// SetHost to have run first.
    /// </summary>
    private EventDispatcher dispatcher;
    /// <summary>
    /// Allowed values from the last description-change message. OnSelectionChangeCommitted indexes
    /// into it by position, so the combo's item order has to match it.
    /// </summary>
    private NativeApi.ItemList items;

    public ErrorCodeComboBox()
    {
        // Each code maps to one label, and several neighbouring codes share a label: 20 and 21, 28
        // and 29, 35 and 36, 68 and 69, 76 and 77, 83 and 84, and 91 and 92. uint.MaxValue also
        // has its own entry.
        ItemNames.Add(4, StringResolver.LookupString(1204568032));
        ItemNames.Add(12, StringResolver.LookupString(1204561387));
        ItemNames.Add(16, StringResolver.LookupString(1204579214));
        ItemNames.Add(19, StringResolver.LookupString(1204579225));
        ItemNames.Add(20, StringResolver.LookupString(1204579300));
        ItemNames.Add(21, StringResolver.LookupString(1204579300));
        ItemNames.Add(24, StringResolver.LookupString(1204579311));
        ItemNames.Add(27, StringResolver.LookupString(1204579322));
        ItemNames.Add(28, StringResolver.LookupString(1204579269));
        ItemNames.Add(29, StringResolver.LookupString(1204579269));
        ItemNames.Add(32, StringResolver.LookupString(1204579280));
        ItemNames.Add(35, StringResolver.LookupString(1204579290));
        ItemNames.Add(36, StringResolver.LookupString(1204579290));
        ItemNames.Add(37, StringResolver.LookupString(1204579108));
        ItemNames.Add(40, StringResolver.LookupString(1204579118));
        ItemNames.Add(43, StringResolver.LookupString(1204579128));
        ItemNames.Add(44, StringResolver.LookupString(1204579075));
        ItemNames.Add(45, StringResolver.LookupString(1204579085));
        ItemNames.Add(48, StringResolver.LookupString(1204579096));
        ItemNames.Add(51, StringResolver.LookupString(1204579170));
        ItemNames.Add(52, StringResolver.LookupString(1204579181));
        ItemNames.Add(53, StringResolver.LookupString(1204579192));
        ItemNames.Add(56, StringResolver.LookupString(1204579139));
        ItemNames.Add(59, StringResolver.LookupString(1204579149));
        ItemNames.Add(60, StringResolver.LookupString(1204579160));
        ItemNames.Add(61, StringResolver.LookupString(1204578979));
        ItemNames.Add(64, StringResolver.LookupString(1204578990));
        ItemNames.Add(67, StringResolver.LookupString(1204579001));
        ItemNames.Add(68, StringResolver.LookupString(1204578948));
        ItemNames.Add(69, StringResolver.LookupString(1204578948));
        ItemNames.Add(72, StringResolver.LookupString(1204578959));
        ItemNames.Add(75, StringResolver.LookupString(1204578967));
        ItemNames.Add(76, StringResolver.LookupString(1204552602));
        ItemNames.Add(77, StringResolver.LookupString(1204552602));
        ItemNames.Add(80, StringResolver.LookupString(1204578975));
        ItemNames.Add(83, StringResolver.LookupString(1204566271));
        ItemNames.Add(84, StringResolver.LookupString(1204566271));
        ItemNames.Add(85, StringResolver.LookupString(1204566225));
        ItemNames.Add(88, StringResolver.LookupString(1204579047));
        ItemNames.Add(91, StringResolver.LookupString(1204566078));
        ItemNames.Add(92, StringResolver.LookupString(1204566078));
        ItemNames.Add(93, StringResolver.LookupString(1204566032));
        ItemNames.Add(96, StringResolver.LookupString(1204579056));
        ItemNames.Add(99, StringResolver.LookupString(1204566086));
        ItemNames.Add(100, StringResolver.LookupString(1204566095));
        ItemNames.Add(101, StringResolver.LookupString(1204552683));
        ItemNames.Add(104, StringResolver.LookupString(1204579065));
        ItemNames.Add(107, StringResolver.LookupString(1204567950));
        ItemNames.Add(108, StringResolver.LookupString(1204579010));
        ItemNames.Add(109, StringResolver.LookupString(1204552692));
        ItemNames.Add(112, StringResolver.LookupString(1204552702));
        ItemNames.Add(115, StringResolver.LookupString(1204552648));
        ItemNames.Add(116, StringResolver.LookupString(1204579019));
        ItemNames.Add(117, StringResolver.LookupString(1204552658));
        ItemNames.Add(120, StringResolver.LookupString(1204552668));
        ItemNames.Add(123, StringResolver.LookupString(1204552486));
        ItemNames.Add(124, StringResolver.LookupString(1204579029));
        ItemNames.Add(125, StringResolver.LookupString(1204552496));
        ItemNames.Add(128, StringResolver.LookupString(1204552506));
        ItemNames.Add(131, StringResolver.LookupString(1204552452));
        ItemNames.Add(132, StringResolver.LookupString(1204579039));
        ItemNames.Add(133, StringResolver.LookupString(1204552462));
        ItemNames.Add(136, StringResolver.LookupString(1204552472));
        ItemNames.Add(139, StringResolver.LookupString(1204552547));
        ItemNames.Add(140, StringResolver.LookupString(1204578857));
        ItemNames.Add(141, StringResolver.LookupString(1204552558));
        ItemNames.Add(144, StringResolver.LookupString(1204552569));
        ItemNames.Add(147, StringResolver.LookupString(1204552516));
        ItemNames.Add(148, StringResolver.LookupString(1204578868));
        ItemNames.Add(149, StringResolver.LookupString(1204552527));
        ItemNames.Add(152, StringResolver.LookupString(1204552538));
        ItemNames.Add(155, StringResolver.LookupString(1204552357));
        ItemNames.Add(156, StringResolver.LookupString(1204578879));
        ItemNames.Add(157, StringResolver.LookupString(1204552368));
        ItemNames.Add(160, StringResolver.LookupString(1204552379));
        ItemNames.Add(uint.MaxValue, StringResolver.LookupString(1204566456));
    }

    public void SetHost(ref EventDispatcher source)
    {
        dispatcher = source;
    }

    protected override void OnSelectionChangeCommitted(EventArgs e)
    {
        if (SelectedItem != null)
        {
            // The selected index is used as a position in items.Values, so picking the third entry
            // sends items.Values[2] as a uint wrapped in an IntPtr.
            var value = (uint)items.Values[this.SelectedIndex];
            dispatcher.Raise(Commands.CommandId.SetTv, (IntPtr)value);
        }
    }

    public void HandleMessage(EventSource sender, ErrorReport eventArgs)
    {
        // The sender is cast straight to CameraProperties, so any other sender type throws
        // InvalidCastException.
        CameraProperties camera = (CameraProperties)(object)sender;

        if (eventArgs.Kind == ErrorReport.MessageKind.PropertyChanged ||
            eventArgs.Kind == ErrorReport.MessageKind.PropertyDescChanged)
        {
            // Messages about any other property, and every other message kind, leave the combo
            // unchanged.
            if ((int)eventArgs.Parameter == 1030)
            {
                uint flags = camera.AeMode();

                switch (eventArgs.Kind)
                {
                    case ErrorReport.MessageKind.PropertyChanged:
                        SelectItem(flags);
                        break;

                    case ErrorReport.MessageKind.PropertyDescChanged:
                        // The list is reloaded and refreshed before the current value is selected,
                        // so that value can be found among the new items.
                        items = camera.Audio();
                        RefreshItems(ref items);

                        SelectItem(flags);
                        break;

                }
            }
        }
    }
}
