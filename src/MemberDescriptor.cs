/// <summary>
/// Stores an offset and a length; its block size is always 4.
/// </summary>
internal sealed class MemberDescriptor : PaddingScheme
{
    public MemberDescriptor()
    {
    }

    public int Offset { get; set; }

    public int Length { get; set; }

    public override byte BlockSize
    {
        get { return 4; }
    }
}
