/*
 * Deck card for a creature. It adds cost, race, combat values, rules text and a legendary flag to
 * the rune and copy limit kept by the base class. The constructor stores the values as given, with
 * no range checks.
 */
namespace Galsanix.Cards;

public sealed class CreatureDefinition : DeckCardDefinition
{
    public CreatureDefinition(
        string id,
        string name,
        Rune rune,
        int manaCost,
        Race race,
        int attack,
        int health,
        string text,
        bool legendary,
        int maxCopies)
        : base(id, name, CardKind.Creature, rune, maxCopies)
    {
        ManaCost = manaCost;
        Race = race;
        Attack = attack;
        Health = health;
        Text = text;
        Legendary = legendary;
    }

    public int ManaCost { get; }
    public Race Race { get; }
    public int Attack { get; }
    public int Health { get; }
    public string Text { get; }
    public bool Legendary { get; }
}
