/// <summary>
/// What a message box shows and calls: its text, its buttons (by style and type) and one callback
/// per button. Subclasses carry what their callbacks need.
/// </summary>
public class CMsgBoxData
{
    public MessageBoxStyle Style;
    public string Msg;
    public MessageBoxType Type;
    public MessageBoxCallback[] Callbacks;

    /// <summary>
    /// The callbacks go with the buttons in order: [0] OK, Retry or Yes, [1] No. A button without a
    /// callback just closes the box.
    /// </summary>
    public CMsgBoxData(MessageBoxStyle style, string msg, MessageBoxType type, params MessageBoxCallback[] callbacks)
    {
        Style = style;
        Msg = msg;
        Type = type;
        Callbacks = callbacks;
    }
}
