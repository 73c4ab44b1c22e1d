/*
 * Base of every card: it holds the identity, display name and kind, while each subclass defines
 * its own deck copy limit.
 */
namespace Galsanix.Cards;

public abstract class CardDefinition
{
    protected CardDefinition(string id, string name, CardKind kind)
    {
        Id = id;
        Name = name;
        Kind = kind;
    }

    public string Id { get; }
    public string Name { get; }
    public CardKind Kind { get; }

    public abstract int MaxCopies { get; }

    public override string ToString() => $"{Name} ({Id})";
}
