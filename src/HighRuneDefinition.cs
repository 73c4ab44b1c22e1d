namespace Galsanix.Cards;

/// <summary>
/// Hohe Rune einer Farbe. Kommt wie eine Meister-Karte nicht ins Deck.
/// </summary>
public sealed class HighRuneDefinition : CardDefinition
{
    public HighRuneDefinition(string id, string name, Rune rune, string text)
        : base(id, name, CardKind.HighRune)
    {
        // Never Neutral when built by the loader; one high rune per rune in the database.
        Rune = rune;
        Text = text;
    }

    /// <summary>
    /// Used as key for HighRuneOf.
    /// </summary>
    public Rune Rune { get; }
    public string Text { get; }

    public override int MaxCopies => 0;
}
