/// <summary>
/// Overall game state, where Play is the zero default.
/// </summary>
public enum GameState
{
    Play = 0,
    Pause = 1,
    Win = 2,
    Lose = 3,
    Tutorial = 4
}
