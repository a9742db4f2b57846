/// <summary>
/// Holds four separate settable string fields, each null until assigned.
/// </summary>
public sealed class TextRecord
{
    public TextRecord()
    {
    }

    public string Field1 { get; set; }

    public string Field2 { get; set; }

    public string Field3 { get; set; }

    public string Field4 { get; set; }
}
