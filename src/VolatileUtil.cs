/*
 * Each CopyVolatile overload replaces its argument with a volatile read of one shared static int,
 * narrowed to the parameter's type. It then volatile-writes that value as an int to a second
 * static; the incoming value is discarded.
 */
using System;
using System.Threading;

internal static class VolatileUtil
{
    private static int readSource;
    private static int writeSink;

    public static void CopyVolatile(ref byte value)
    {
        // Narrowing keeps the low 8 bits; for example, 300 becomes 44.
        value = (byte)Volatile.Read(ref VolatileUtil.readSource);
        Volatile.Write(ref VolatileUtil.writeSink, (int) value);
    }

    public static void CopyVolatile(ref int value)
    {
        value = Volatile.Read(ref VolatileUtil.readSource);
        Volatile.Write(ref VolatileUtil.writeSink, value);
    }

    public static void CopyVolatile(ref long value)
    {
        value = (long)Volatile.Read(ref VolatileUtil.readSource);
        Volatile.Write(ref VolatileUtil.writeSink, (int)value);
    }

    public static void CopyVolatile(ref char value)
    {
        value = (char)Volatile.Read(ref VolatileUtil.readSource);
        Volatile.Write(ref VolatileUtil.writeSink, value);
    }

    public static void ClearRange(Array array, int index, int length)
    {
        Array.Clear(array, index, length);
    }

    public static void ClearArray(Array array)
    {
        // Clears GetLength(0) elements from index 0; for a multidimensional array, that is only
        // the first dimension's length.
        VolatileUtil.ClearRange(array, 0, array.GetLength(0));
    }
}
