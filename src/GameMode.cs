/// <summary>
/// Game mode, numbered from 1, so the default value 0 names no mode.
/// </summary>
public enum GameMode
{
    Missions = 1, //play levels
    Survival = 2, //z game
}
