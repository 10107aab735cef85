namespace Trident
{
    /// <summary>
    /// The order in which ByteShift reads the bytes of a buffer.
    /// </summary>
    public enum ProcType
    {
        Backwards
    }
}
