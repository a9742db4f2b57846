/*
 * A TrackBar whose two setters re-run themselves on the control's thread through Invoke before
 * applying a value or a range.
 */
using System.Windows.Forms;

public class ProgressTrackBar : TrackBar
{
	public ProgressTrackBar()
	{
	}

	/// <summary>
	/// The value is set only while CanSelect is true.
	/// </summary>
	protected void SetValue(uint value)
	{
		if (base.InvokeRequired)
		{
			base.Invoke(new ProgressTrackBar.SetValueHandler(this.SetValue), new object[]
			{
				value
			});
			return;
		}
		if (base.CanSelect)
		{
			this.Value = (int)value;
		}
	}

	/// <summary>
	/// An empty list disables the bar. Otherwise Maximum becomes the first value minus one.
	/// </summary>
	protected void SetRange(ref NativeApi.ItemList list)
	{
		if (base.InvokeRequired)
		{
			base.Invoke(new ProgressTrackBar.SetRangeHandler(this.SetRange), new object[]
			{
				list
			});
			return;
		}
		this.Enabled = (list.Count != 0);
		if (list.Count != 0)
		{
			this.Maximum = list.Values[0] - 1;
		}
	}

	private delegate void SetValueHandler(uint value);

	private delegate void SetRangeHandler(ref NativeApi.ItemList list);
}
