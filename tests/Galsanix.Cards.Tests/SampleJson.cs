/*
 * Supplies JSON fragments for one card of each art, and helpers that wrap them in a database
 * document with version v1 and rules version r1. Database loads all five in the order creature,
 * spell, shard, master, high rune, which the lookup and translation tests depend on.
 */
namespace Galsanix.Cards.Tests;

/// <summary>
/// Card database JSON written for the tests: one card of each art, Newtonsoft's single quotes.
/// </summary>
internal static class SampleJson
{
    public const string Creature =
        "{'id':'wolf','art':'kreatur','name':'Wolf','rune':'Geschicklichkeit','kosten':2,'volk':'Tier'," +
        "'angriff':3,'leben':1,'text':'Rudel.','legendaer':true,'max_kopien':2}";

    public const string Spell =
        "{'id':'feuer','art':'zauber','name':'Feuerball','rune':'Stärke','max_kopien':3,'formen':{" +
        "'gu':{'kosten':1,'text':'Gu-Text'},'ardai':{'kosten':3,'text':'Ardai-Text'},'vae':{'kosten':5,'text':'Vae-Text'}}}";

    public const string Shard =
        "{'id':'splitter','art':'splitter','name':'Splitter','rune':'Neutral','kosten':0,'text':'','max_kopien':4}";

    public const string Master =
        "{'id':'meister','art':'meister','name':'Meisterin Ilva','runen':['Stärke','Wissen'],'text':'Meistertext'}";

    public const string HighRune =
        "{'id':'hoch','art':'hohe_rune','name':'Hohe Stärke','rune':'Stärke','text':'Hoher Text'}";

    /// <summary>
    /// The cards text is spliced in raw, so callers must join several cards with commas themselves,
    /// as the duplicate-id test rows do.
    /// </summary>
    public static string Document(string cards) => "{'version':'v1','regelstand':'r1','karten':[" + cards + "]}";

    public static CardDatabase Database() =>
        CardDatabaseLoader.LoadFromJson(Document(string.Join(",", Creature, Spell, Shard, Master, HighRune)));
}
