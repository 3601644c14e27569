/// <summary>
/// Implemented by record types that convert between their field values and a byte array. GetSize
/// gives the length in bytes.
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

/// <summary>
/// Numbering starts at 0 (UnStart), so a freshly created value reads as not started.
/// </summary>
public enum Read_State
{
    UnStart = 0,
    GetTable = 1,
    GetType = 2,
}
