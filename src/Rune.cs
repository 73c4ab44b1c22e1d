namespace Galsanix.Cards;

/// <summary>
/// Colored runes, plus Neutral.
/// </summary>
public enum Rune
{
    /// <summary>
    /// First member, so default(Rune) is Neutral.
    /// </summary>
    Neutral,
    Strength,
    Agility,
    Vitality,
    Knowledge,
    Will
}
