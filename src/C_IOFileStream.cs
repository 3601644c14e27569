/// <summary>
/// Contract for values that report a size, convert to and from bytes, and clone.
/// </summary>
public interface StructGInterFace
{
    int GetSize();
    void SetByte( byte[] bDt );
    byte[] GetBytes();
    object GetValue();
    void SetValue(object value);
    StructGInterFace Clone();
}
