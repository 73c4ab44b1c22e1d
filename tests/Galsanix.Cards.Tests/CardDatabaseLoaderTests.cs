/*
 * Loads the sample JSON and checks that each art value yields its definition class with every
 * field mapped. It then feeds malformed documents to the loader and expects each one to raise
 * CardDatabaseException.
 */
using Xunit;

namespace Galsanix.Cards.Tests;

public class CardDatabaseLoaderTests
{
    [Fact]
    public void LoadsEachArtAsItsClass()
    {
        var db = SampleJson.Database();

        Assert.Equal("v1", db.Version);
        Assert.Equal("r1", db.RulesVersion);
        // Five cards, one per art, as joined by SampleJson.Database.
        Assert.Equal(5, db.Count);

        var wolf = Assert.IsType<CreatureDefinition>(db["wolf"]);
        Assert.Equal(("Wolf", Rune.Agility, 2, Race.Beast, 3, 1, "Rudel.", true, 2),
            (wolf.Name, wolf.Rune, wolf.ManaCost, wolf.Race, wolf.Attack, wolf.Health, wolf.Text, wolf.Legendary, wolf.MaxCopies));

        var spell = Assert.IsType<SpellDefinition>(db["feuer"]);
        Assert.Equal(Rune.Strength, spell.Rune);
        // Forms come back in Gu, Ardai, Vae order, each with the cost and text of its own JSON
        // object.
        Assert.Equal(new[] { (InvocationForm.Gu, 1, "Gu-Text"), (InvocationForm.Ardai, 3, "Ardai-Text"), (InvocationForm.Vae, 5, "Vae-Text") },
            spell.Forms.Select(f => (f.Form, f.ManaCost, f.Text)));
        // The indexer by form and the named form property return the same object.
        Assert.Same(spell.Ardai, spell[InvocationForm.Ardai]);
        Assert.Equal("Feuerball (feuer)", spell.ToString());

        var shard = Assert.IsType<ShardDefinition>(db["splitter"]);
        // A shard may carry the Neutral rune and a cost of zero, and an empty text stays empty
        // rather than null.
        Assert.Equal((Rune.Neutral, 0, "", 4), (shard.Rune, shard.ManaCost, shard.Text, shard.MaxCopies));

        var master = Assert.IsType<RuneMasterDefinition>(db["meister"]);
        // Without "kurzname" the short name is the full name.
        Assert.Equal(("Meisterin Ilva", Rune.Strength, Rune.Knowledge, "Meistertext", 0),
            (master.ShortName, master.FirstRune, master.SecondRune, master.Text, master.MaxCopies));
        // HasRune is true for either of the master's two runes and false for any other.
        Assert.True(master.HasRune(Rune.Knowledge));
        Assert.False(master.HasRune(Rune.Will));

        var high = Assert.IsType<HighRuneDefinition>(db["hoch"]);
        // Neither masters nor high runes have max_kopien in their JSON, and both report MaxCopies
        // 0.
        Assert.Equal((Rune.Strength, "Hoher Text", 0), (high.Rune, high.Text, high.MaxCopies));
    }

    /// <summary>
    /// Assert.Throws demands exactly CardDatabaseException, so even a JSON syntax error like the
    /// first row must come out wrapped in that type rather than as a parser exception. The other
    /// rows include a capitalized art, the race 'Ork', masters with a repeated, Neutral or third
    /// rune, a Neutral high rune, a cost written as 2.0, and a spell without a vae form.
    /// </summary>
    [Theory]
    [InlineData("{")] // invalid JSON
    [InlineData("{'id':'x','art':'kreatur','name':'X','rune':'Wille','kosten':1,'volk':'Elb','angriff':1,'text':'','legendaer':false,'max_kopien':1}")] // no leben
    [InlineData("{'id':'x','art':'Kreatur','name':'X'}")]
    [InlineData("{'id':'x','art':'splitter','name':'X','rune':'Feuer','kosten':0,'text':'','max_kopien':1}")]
    [InlineData("{'id':'x','art':'kreatur','name':'X','rune':'Wille','kosten':1,'volk':'Ork','angriff':1,'leben':1,'text':'','legendaer':false,'max_kopien':1}")]
    [InlineData("{'id':'x','art':'meister','name':'X','runen':['Wille','Wille'],'text':''}")]
    [InlineData("{'id':'x','art':'meister','name':'X','runen':['Wille','Neutral'],'text':''}")]
    [InlineData("{'id':'x','art':'meister','name':'X','runen':['Wille','Wissen','Stärke'],'text':''}")]
    [InlineData("{'id':'x','art':'hohe_rune','name':'X','rune':'Neutral','text':''}")]
    [InlineData("{'id':'x','art':'splitter','name':'X','rune':'Wille','kosten':2.0,'text':'','max_kopien':1}")]
    [InlineData("{'id':'x','art':'zauber','name':'X','rune':'Wille','max_kopien':1,'formen':{'gu':{'kosten':1,'text':'a'},'ardai':{'kosten':1,'text':'b'}}}")]
    [InlineData(SampleJson.HighRune + "," + SampleJson.HighRune)] // duplicate id
    [InlineData(SampleJson.HighRune + ",{'id':'hoch2','art':'hohe_rune','name':'Y','rune':'Stärke','text':''}")] // two high runes on one rune
    public void RejectsInvalidCards(string cards)
    {
        Assert.Throws<CardDatabaseException>(() => CardDatabaseLoader.LoadFromJson(SampleJson.Document(cards)));
    }
}
