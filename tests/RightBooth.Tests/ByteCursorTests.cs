using Xunit;

public class ByteCursorTests
{
    [Fact]
    public void ReadsBigEndianFieldsInOrder()
    {
        var cursor = new ByteCursor(new byte[] { 0x01, 0x12, 0x34, 0xDE, 0xAD, 0xBE, 0xEF });
        Assert.Equal(0x01, cursor.ReadByte());
        Assert.Equal(0x1234, cursor.ReadUInt16());
        Assert.Equal(unchecked((int)0xDEADBEEF), cursor.ReadInt32());
        Assert.Equal(7, cursor.GetPosition());
    }
}
