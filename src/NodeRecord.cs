/// <summary>
/// Holds one node's flag byte, name and CacheTarget links to a primary target, a parent, children
/// and extras, each with a plain getter and setter that stores the reference as given, without
/// copying arrays or checking for null. IsHidden tests bit value 1 of the flags and IsLocked tests
/// bit value 2, both through GetFlags, so a flags value of 3 is both hidden and locked. BlockSize
/// reports 1 to the PaddingScheme base.
/// </summary>
internal sealed class NodeRecord : PaddingScheme
{
    private byte flags;
    private CacheTarget primary;
    private string name;
    private CacheTarget[] children;
    private CacheTarget[] extras;
    private CacheTarget parent;

    public NodeRecord()
    {
    }

    public byte GetFlags()
    {
        return flags;
    }

    public void SetFlags(byte flags)
    {
        this.flags = flags;
    }

    public bool IsLocked()
    {
        return (GetFlags() & 2) != 0;
    }

    public bool IsHidden()
    {
        return (GetFlags() & 1) != 0;
    }

    public CacheTarget GetPrimary()
    {
        return primary;
    }

    public void SetPrimary(CacheTarget target)
    {
        primary = target;
    }

    public string GetName()
    {
        return name;
    }

    public void SetName(string label)
    {
        name = label;
    }

    public CacheTarget[] GetChildren()
    {
        return children;
    }

    public void SetChildren(CacheTarget[] targets)
    {
        children = targets;
    }

    public CacheTarget[] GetExtras()
    {
        return extras;
    }

    public void SetExtras(CacheTarget[] targets)
    {
        extras = targets;
    }

    public CacheTarget GetParent()
    {
        return parent;
    }

    public void SetParent(CacheTarget target)
    {
        parent = target;
    }

    public override byte BlockSize()
    {
        return 1;
    }
}
