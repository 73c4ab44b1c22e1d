/*
 * Master card pairing two runes. It reports a copy limit of zero and can be asked whether it holds
 * a given rune.
 */
namespace Galsanix.Cards;

/// <summary>
/// Meister-Karte: eine Doppelkarte mit zwei Runen. Sie kommt nicht ins Deck.
/// </summary>
public sealed class RuneMasterDefinition : CardDefinition
{
    public RuneMasterDefinition(
        string id,
        string name,
        string shortName,
        Rune first,
        Rune second,
        string text)
        : base(id, name, CardKind.RuneMaster)
    {
        ShortName = shortName;
        FirstRune = first;
        SecondRune = second;
        Text = text;
    }

    public string ShortName { get; }
    public Rune FirstRune { get; }
    public Rune SecondRune { get; }
    public string Text { get; }

    public override int MaxCopies => 0;

    /// <summary>
    /// True for either of the two runes; the loader ensures that they differ and that neither is
    /// Neutral.
    /// </summary>
    public bool HasRune(Rune rune) => rune == FirstRune || rune == SecondRune;
}
