public enum Slot
{
    /// <summary>
    /// Equipment slots numbered from 1, so the default value 0 names no slot.
    /// </summary>
    head = 1,
    body = 2,
    lags = 3,
    hand = 4,
    steps = 5
}
