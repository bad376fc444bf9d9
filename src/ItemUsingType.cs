public enum ItemUsingType
{
    /// <summary>
    /// Item use actions, where NotSet at -1 marks an action that has not been assigned.
    /// </summary>
    NotSet = -1,
    None = 0,
    Eat = 1,
    Use = 2,
    Equip = 3,
    PlayPhrase = 4,
    Loot = 5,
    Poot = 6,
    Wear = 7

}
