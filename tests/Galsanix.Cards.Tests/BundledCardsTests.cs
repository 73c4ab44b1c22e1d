/*
 * Checks the database and text catalogs embedded in the library. The database must hold every card
 * kind, and a high rune for each rune any master uses. Catalogs must lowercase the language code,
 * return the same instance for repeated requests, cover every card, and fall back to German for
 * unknown or blank codes.
 */
using Xunit;

namespace Galsanix.Cards.Tests;

public class BundledCardsTests
{
    [Fact]
    public void BundledDatabaseHasEveryKindAndTheMastersHighRunes()
    {
        var db = BundledCards.Database;

        Assert.Equal("1.0.0", db.Version);
        // Distinct().Order() sorts the kinds, so the sequence equals the enum's values only if
        // every kind appears at least once.
        Assert.Equal(Enum.GetValues<CardKind>(), db.All.Select(c => c.Kind).Distinct().Order());
        Assert.Equal("Feuerball", db.Get<SpellDefinition>("feuer").Name);
        foreach (var master in db.RuneMasters)
        {
            Assert.Equal(master.FirstRune, db.HighRuneOf(master.FirstRune).Rune);
            Assert.Equal(master.SecondRune, db.HighRuneOf(master.SecondRune).Rune);
        }
    }

    [Fact]
    public void BundledCatalogsTranslateAndFallBackToGerman()
    {
        var db = BundledCards.Database;
        // "EN" first: its resource name must be lowercased, since later calls hit the cache.
        var en = BundledCards.Catalog("EN");

        Assert.Equal(("en", db.Version), (en.Language, en.CardDatabaseVersion));
        Assert.Equal("Fireball", en.NameOf(db["feuer"]));
        Assert.Same(en, BundledCards.Catalog("en"));
        foreach (var language in BundledCards.AvailableLanguages)
            Assert.Empty(BundledCards.Catalog(language).MissingTranslations(db));

        Assert.Equal("de", BundledCards.Catalog("fr").Language);
        Assert.Equal("de", BundledCards.Catalog(" ").Language);
        Assert.Equal("Feuerball", BundledCards.Catalog("").NameOf(db["feuer"]));
    }
}
