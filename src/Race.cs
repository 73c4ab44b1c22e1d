namespace Galsanix.Cards;

/// <summary>
/// Creature card race.
/// </summary>
public enum Race
{
    /// <summary>
    /// The loader accepts only German spellings for these races.
    /// </summary>
    Human,
    Beast,
    Dwarf,
    Elf
}
