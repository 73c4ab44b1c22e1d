/*
 * Holds the parsed cards indexed by id and checks two rules while it is being built: ids are
 * unique under ordinal comparison, and each rune has at most one high rune. It also fills one
 * typed array per card subclass up front, so later lookups and listings need no filtering. Every
 * failure, whether from the constructor or from a lookup, is raised as CardDatabaseException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Galsanix.Cards;

public sealed class CardDatabase
{
    private readonly Dictionary<string, CardDefinition> _byId;
    private readonly Dictionary<Rune, HighRuneDefinition> _highRunesByRune;

    public CardDatabase(string version, string rulesVersion, IEnumerable<CardDefinition> cards)
    {
        Version = version;
        RulesVersion = rulesVersion;
        _byId = new Dictionary<string, CardDefinition>(StringComparer.Ordinal);
        // Checking before Add keeps the error a CardDatabaseException that names the id. Ids that
        // differ only in case, such as 'a1' and 'A1', both pass because the comparer is ordinal.
        foreach (var card in cards)
        {
            if (_byId.ContainsKey(card.Id))
                throw new CardDatabaseException($"Doppelte Karten-Id: '{card.Id}'.");
            _byId.Add(card.Id, card);
        }

        All = _byId.Values.ToArray();
        Creatures = All.OfType<CreatureDefinition>().ToArray();
        Spells = All.OfType<SpellDefinition>().ToArray();
        Shards = All.OfType<ShardDefinition>().ToArray();
        RuneMasters = All.OfType<RuneMasterDefinition>().ToArray();
        HighRunes = All.OfType<HighRuneDefinition>().ToArray();
        // Grouping finds the first rune that two high runes share. Without this check,
        // ToDictionary below would fail with a plain ArgumentException instead.
        var shared = HighRunes.GroupBy(r => r.Rune).FirstOrDefault(g => g.Count() > 1);
        if (shared != null)
            throw new CardDatabaseException($"Doppelte hohe Rune für '{RuneNames.ToGerman(shared.Key)}'.");
        _highRunesByRune = HighRunes.ToDictionary(r => r.Rune);
    }

    public string Version { get; }
    public string RulesVersion { get; }

    public IReadOnlyList<CardDefinition> All { get; }
    public IReadOnlyList<CreatureDefinition> Creatures { get; }
    public IReadOnlyList<SpellDefinition> Spells { get; }
    public IReadOnlyList<ShardDefinition> Shards { get; }
    public IReadOnlyList<RuneMasterDefinition> RuneMasters { get; }
    public IReadOnlyList<HighRuneDefinition> HighRunes { get; }
    public int Count => _byId.Count;

    public CardDefinition this[string id] => Get(id);

    public CardDefinition Get(string id)
    {
        if (!_byId.TryGetValue(id, out var card))
            throw new CardDatabaseException($"Unbekannte Karten-Id: '{id}'.");
        return card;
    }

    public bool TryGet(string id, out CardDefinition card) => _byId.TryGetValue(id, out card!);

    /// <summary>
    /// Typed lookup: asking Get&lt;SpellDefinition&gt; for a creature id throws with a message that
    /// names the actual kind, Creature.
    /// </summary>
    public T Get<T>(string id) where T : CardDefinition
    {
        var card = Get(id);
        if (card is T typed)
            return typed;
        throw new CardDatabaseException($"Karte '{id}' ist {card.Kind}, erwartet wurde {typeof(T).Name}.");
    }

    public HighRuneDefinition HighRuneOf(Rune rune)
    {
        if (!_highRunesByRune.TryGetValue(rune, out var high))
            throw new CardDatabaseException($"Keine hohe Rune für '{RuneNames.ToGerman(rune)}'.");
        return high;
    }

    /// <summary>
    /// Filters again on each enumeration: creatures, spells and shards match, while rune masters
    /// and high runes do not.
    /// </summary>
    public IEnumerable<DeckCardDefinition> DeckCards => All.OfType<DeckCardDefinition>();
}

public sealed class CardDatabaseException : Exception
{
    public CardDatabaseException(string message)
        : base(message)
    {
    }
}
