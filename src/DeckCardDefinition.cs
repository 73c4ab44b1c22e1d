namespace Galsanix.Cards;

/// <summary>
/// Karten, die in einem Deck stehen können:
/// Kreaturen, Zauber und Splitter. Meister gehören nicht ins Deck.
/// </summary>
public abstract class DeckCardDefinition : CardDefinition
{
    private readonly int _maxCopies;

    protected DeckCardDefinition(string id, string name, CardKind kind, Rune rune, int maxCopies)
        : base(id, name, kind)
    {
        Rune = rune;
        _maxCopies = maxCopies;
    }

    public Rune Rune { get; }
    /// <summary>
    /// Taken as parsed; the loader checks only that it is an integer, so 0 or negative can pass.
    /// </summary>
    public override int MaxCopies => _maxCopies;
}
