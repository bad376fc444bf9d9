/// <summary>
/// Тип ботов
/// </summary>
public enum BotType
{
    /// <summary>
    /// Bot movement kind with fixed values, where Ground is the zero default.
    /// </summary>
    Ground = 0, //наземные
    Bird = 1, //летающие
    Fish = 2, //плавающие
    Smiley = 3 //stands idle instead of walking
}
