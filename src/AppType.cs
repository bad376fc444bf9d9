/// <summary>
/// Build distribution target that groups store platforms into a free variant and a full variant.
/// </summary>
public enum AppType
{
    /// <summary>
    /// Should use this platform for google play/iOs free
    /// </summary>
    GooglePlay_iOsFree,
    /// <summary>
    /// Should use this platform for amazon store/iOs full
    /// </summary>
    Amazon_iOsFull
}
