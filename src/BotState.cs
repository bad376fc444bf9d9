/// <summary>
/// Состояния ботов
/// </summary>
public enum BotState
{
    /// <summary>
    /// Bot behaviour states with fixed integer values, where Idle is the zero default.
    /// </summary>
    Idle = 0, //стоит на месте
    Walk = 1, //идет
    Run = 2, //бежит
    Death = 3, //мертв
    Attack = 4 //атакует
}
