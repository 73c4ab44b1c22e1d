/*
 * Deck card for a shard: a rune card with its own mana cost and rules text.
 */
namespace Galsanix.Cards;

public sealed class ShardDefinition : DeckCardDefinition
{
    public ShardDefinition(string id, string name, Rune rune, int manaCost, string text, int maxCopies)
        : base(id, name, CardKind.Shard, rune, maxCopies)
    {
        ManaCost = manaCost;
        Text = text;
    }

    public int ManaCost { get; }
    public string Text { get; }
}
