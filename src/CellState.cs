/// <summary>
/// Plain record of one cell's row, column, checked flag and enabled flag.
/// </summary>
public sealed class CellState
{
	public int row;
	public int column;
	public bool isChecked;
	public bool isEnabled;
	public CellState ()
	{
	}
}
