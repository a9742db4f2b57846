public sealed class PositionInfo
{
    public string Label = string.Empty;

    public int Left;

    public int Top;
}
