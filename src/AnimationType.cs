/// <summary>
/// Player action animations. Bow and fishing each have separate start and end values.
/// </summary>
public enum AnimationType
{
    Fist = 0,
    Knife = 1,
    Axe = 2,
    BowStart = 3,
    BowEnd = 4,
    FishingStart = 5,
    FishingEnd = 6
}
