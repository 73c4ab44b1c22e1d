/*
 * Lists the five color runes and gives the German names of runes and races, the same spellings the
 * loader accepts.
 */
namespace Galsanix.Cards;

public static class RuneNames
{
    /// <summary>All five color runes.</summary>
    public static readonly Rune[] All =
    {
        Rune.Strength,
        Rune.Agility,
        Rune.Vitality,
        Rune.Knowledge,
        Rune.Will
    };

    /// <summary>
    /// Undefined enum values fall back to their numeric name; for example, (Rune)9 gives "9".
    /// </summary>
    public static string ToGerman(Rune rune) => rune switch
    {
        Rune.Strength => "Stärke",
        Rune.Agility => "Geschicklichkeit",
        Rune.Vitality => "Lebenskraft",
        Rune.Knowledge => "Wissen",
        Rune.Will => "Wille",
        Rune.Neutral => "Neutral",
        _ => rune.ToString()
    };

    public static string ToGerman(Race race) => race switch
    {
        Race.Human => "Mensch",
        Race.Beast => "Tier",
        Race.Dwarf => "Zwerg",
        Race.Elf => "Elb",
        _ => race.ToString()
    };
}
