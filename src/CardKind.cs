/*
 * One value per card subclass, set by each subclass constructor.
 */
namespace Galsanix.Cards;

public enum CardKind
{
    Creature,
    Spell,
    Shard,
    RuneMaster,
    HighRune
}
