/// <summary>
/// Агрессивность ботов
/// </summary>
public enum BotAggressiveness
{
    /// <summary>
    /// Values rise with hostility, from fleeing at 0 to attacking first at 3.
    /// </summary>
    Flee = 0, //пассивен, убегает
    Weak = 1, //пассивен, защищается
    Calm = 2, //агрессивен, не атакует первым
    Aggressive = 3 //агрессивный
}
