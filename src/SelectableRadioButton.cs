/*
 * A radio button that carries a command id and reports clicks to the EventDispatcher given through
 * SetOwner.
 */
using System;
using System.Windows.Forms;

internal sealed class SelectableRadioButton : RadioButton
{
    private Commands.CommandId commandId;
    private EventDispatcher dispatcher;

    public SelectableRadioButton()
    {
    }

    public Commands.CommandId GetValue()
    {
        return commandId;
    }

    public void SetValue(Commands.CommandId value)
    {
        commandId = value;
    }

    public void SetOwner(ref EventDispatcher owner)
    {
        dispatcher = owner;
    }

    /// <summary>
    /// Raises the stored command with a zero pointer, then calls OnCheckedChanged directly instead
    /// of the base click handling.
    /// </summary>
    protected override void OnClick(EventArgs e)
    {
        dispatcher.Raise(GetValue(), IntPtr.Zero);
        base.OnCheckedChanged(e);
    }
}
