internal static class ByteXor {
    public static void XorInt32(byte[] bytes, int pos, int value) {
        for (int i = 0; i < 4; i++) {
            bytes[pos++] ^= (byte)(value >> i * 8);
        }
    }

    public static void XorInt32Bounded(byte[] bytes, int pos, int value) {
        for (int i = 0; i < 4; i++) {
            if (pos >= bytes.Length) {
                return;
            }
            bytes[pos++] ^= (byte)(value >> i * 8);
        }
    }

    public static void XorInt64(byte[] bytes, int pos, long value) {
        for (int i = 0; i < 8; i++) {
            bytes[pos++] ^= (byte)(value >> i * 8);
        }
    }

} // end of class ByteXor
