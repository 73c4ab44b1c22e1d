/*
 * Tests the per-language text catalog. It covers parsing the catalog's JSON and falling back to
 * the German database text when a translation is absent or empty. It also covers reporting, in
 * database order, which cards still lack translations.
 */
using Galsanix.Cards.Localization;
using Xunit;

namespace Galsanix.Cards.Tests;

public class CardTextCatalogTests
{
    private readonly CardDatabase _db = SampleJson.Database();

    /// <summary>
    /// Wraps raw card entries in an English catalog tagged for database version v1.
    /// </summary>
    private static CardTextCatalog Load(string cards) =>
        CardTextCatalog.LoadFromJson("{'language':'en','cardDatabaseVersion':'v1','cards':{" + cards + "}}");

    [Fact]
    public void LoadsNamesTextsAndForms()
    {
        // The entry 'x' is a number rather than an object, so it is dropped and Count comes out as
        // 2.
        var catalog = Load("'wolf':{'name':'Wolf EN','text':'Pack.'},'feuer':{'name':'Fireball','forms':{'gu':'Gu EN','vae':'Vae EN'}},'x':5");

        Assert.Equal(("en", "v1", 2), (catalog.Language, catalog.CardDatabaseVersion, catalog.Count));
        Assert.True(catalog.TryGet("wolf", out var wolf));
        // An entry without forms keeps Forms null.
        Assert.Equal(("Wolf EN", "Pack.", null), (wolf.Name, wolf.Text, wolf.Forms));
        Assert.True(catalog.TryGet("feuer", out var spell));
        Assert.Equal("Gu EN", spell.TextFor(InvocationForm.Gu));
        // TextFor gives an empty string for a form the entry leaves out, and an absent text
        // likewise reads as empty.
        Assert.Equal("", spell.TextFor(InvocationForm.Ardai));
        Assert.Equal("", spell.Text);
        Assert.False(catalog.TryGet("x", out _));
    }

    [Theory]
    [InlineData("{")]
    [InlineData("{'cardDatabaseVersion':'v1','cards':{}}")]
    public void RejectsInvalidCatalogs(string json)
    {
        Assert.Throws<CardDatabaseException>(() => CardTextCatalog.LoadFromJson(json));
    }

    [Fact]
    public void TranslatesAndFallsBackToGerman()
    {
        var catalog = Load("'wolf':{'name':'Wolf EN','text':'Pack.'},'meister':{'name':'Master','text':''}," +
            "'feuer':{'name':'Fireball','forms':{'gu':'Gu EN','ardai':''}}");

        Assert.Equal("Wolf EN", catalog.NameOf(_db["wolf"]));
        Assert.Equal("Pack.", catalog.TextOf(_db["wolf"]));
        Assert.Equal("Meistertext", catalog.TextOf(_db["meister"]));
        // hoch has no entry at all, so both name and text come from the database.
        Assert.Equal("Hohe Stärke", catalog.NameOf(_db["hoch"]));
        Assert.Equal("Hoher Text", catalog.TextOf(_db["hoch"]));
        Assert.Equal("", catalog.TextOf(_db["feuer"]));

        var spell = _db.Get<SpellDefinition>("feuer");
        Assert.Equal("Gu EN", catalog.TextOf(spell, InvocationForm.Gu));
        // The empty ardai string counts as untranslated, so the German form text is used, as it is
        // for the missing vae.
        Assert.Equal("Ardai-Text", catalog.TextOf(spell, InvocationForm.Ardai));
        Assert.Equal("Vae-Text", catalog.TextOf(spell, InvocationForm.Vae));
    }

    [Fact]
    public void ListsMissingTranslations()
    {
        var catalog = Load("'wolf':{'name':'Wolf EN'},'splitter':{'name':''}," +
            "'feuer':{'name':'Fireball','forms':{'gu':'a','ardai':'b','vae':''}},'meister':{'name':'Master','text':'M'}");

        // feuer is listed with an empty vae form, splitter with an empty name, and hoch with no
        // entry at all. wolf is not listed although its entry has no text.
        Assert.Equal(new[] { "feuer", "splitter", "hoch" }, catalog.MissingTranslations(_db));

        var spellWithoutForms = Load("'feuer':{'name':'Fireball'}");
        // A spell entry with no forms object is reported too.
        Assert.Contains("feuer", spellWithoutForms.MissingTranslations(_db));
    }
}
