/*
 * Exercises lookups on the sample database by id, by kind and by rune, and the exceptions raised
 * when a lookup fails.
 */
using Xunit;

namespace Galsanix.Cards.Tests;

public class CardDatabaseTests
{
    private readonly CardDatabase _db = SampleJson.Database();

    [Fact]
    public void LooksUpCardsByIdKindAndRune()
    {
        Assert.Same(_db.Get("wolf"), _db["wolf"]);
        Assert.True(_db.TryGet("feuer", out var spell));
        Assert.Same(spell, _db.Get<SpellDefinition>("feuer"));
        // Ids match case-sensitively: 'Feuer' does not find 'feuer'.
        Assert.False(_db.TryGet("Feuer", out _));

        // All keeps the order in which the cards appear in the JSON.
        Assert.Equal(new[] { "wolf", "feuer", "splitter", "meister", "hoch" }, _db.All.Select(c => c.Id));
        Assert.Equal("wolf", Assert.Single(_db.Creatures).Id);
        Assert.Equal("feuer", Assert.Single(_db.Spells).Id);
        Assert.Equal("splitter", Assert.Single(_db.Shards).Id);
        Assert.Equal("meister", Assert.Single(_db.RuneMasters).Id);
        Assert.Equal("hoch", Assert.Single(_db.HighRunes).Id);
        // DeckCards holds the creature, spell and shard but neither the master nor the high rune.
        Assert.Equal(new[] { "wolf", "feuer", "splitter" }, _db.DeckCards.Select(c => c.Id));
        Assert.Same(_db["hoch"], _db.HighRuneOf(Rune.Strength));
    }

    [Fact]
    public void FailedLookupsThrow()
    {
        Assert.Throws<CardDatabaseException>(() => _db.Get("fehlt"));
        var wrongKind = Assert.Throws<CardDatabaseException>(() => _db.Get<CreatureDefinition>("feuer"));
        // The wrong-kind message names the actual kind in English, while the missing-rune message
        // below names the rune in German.
        Assert.Contains("Spell", wrongKind.Message);
        var noHighRune = Assert.Throws<CardDatabaseException>(() => _db.HighRuneOf(Rune.Knowledge));
        Assert.Contains("Wissen", noHighRune.Message);
    }
}
