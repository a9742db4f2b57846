using System;

internal sealed class ComboSelector : LookupComboBox, IMessageHandler {
    EventDispatcher dispatcher;

    NativeApi.ItemList itemList;

    public ComboSelector()
        : base() {

        ItemNames.Add(0u, StringResolver.LookupString(1204565909));
        ItemNames.Add(1u, StringResolver.LookupString(1204565990));
        ItemNames.Add(2u, StringResolver.LookupString(1204566007));
        ItemNames.Add(3u, StringResolver.LookupString(1204565963));
        ItemNames.Add(4u, StringResolver.LookupString(1204565795));
        ItemNames.Add(5u, StringResolver.LookupString(1204565809));
        ItemNames.Add(6u, StringResolver.LookupString(1204565766));
        ItemNames.Add(7u, StringResolver.LookupString(1204565859));
        ItemNames.Add(8u, StringResolver.LookupString(1204565827));
        ItemNames.Add(9u, StringResolver.LookupString(1204565665));
        ItemNames.Add(10u, StringResolver.LookupString(1204565680));
        ItemNames.Add(uint.MaxValue, StringResolver.LookupString(1204566456));
    }

    public void SetHost(ref EventDispatcher dispatcher) {
        this.dispatcher = dispatcher;
    }

    protected override void OnSelectionChangeCommitted(EventArgs e) {
        if (this.SelectedItem != null) {
            uint size = (uint)itemList.Values[this.SelectedIndex];

            dispatcher.Raise(Commands.CommandId.SetEvfAfMode, (IntPtr)(long)size);
        }
    }

    public void HandleMessage(EventSource source, ErrorReport report)
    {
        CameraProperties camera = (CameraProperties)source;
        if (report.Kind == ErrorReport.MessageKind.PropertyChanged || report.Kind == ErrorReport.MessageKind.PropertyDescChanged)
        {
            if ((int)report.Parameter == 1294)
            {
                uint afMode = camera.AfMode();
                if (report.Kind == ErrorReport.MessageKind.PropertyChanged)
                {
                    if (9u == afMode)
                    {
                        NativeApi.SetPropertyData(camera.Handle(), 1294u, 0, 4, (object)2);
                        return;
                    }
                    else
                    {
                        SelectItem(afMode);
                    }
                }
                else if (report.Kind == ErrorReport.MessageKind.PropertyDescChanged)
                {
                    itemList = camera.Flash();
                    RefreshItems(ref itemList);

                    if (9u != afMode)
                    {
                        SelectItem(afMode);
                    }
                }
            }
        }
    }
} // end of class ComboSelector
