/*
 * Round-trips every rune, Neutral included, with every race through the loader. The German names
 * RuneNames produces must parse back to the same enum values.
 */
using Xunit;

namespace Galsanix.Cards.Tests;

public class RuneNamesTests
{
    [Fact]
    public void GermanNamesLoadBackAsTheSameRuneAndRace()
    {
        foreach (var rune in RuneNames.All.Append(Rune.Neutral))
        foreach (var race in Enum.GetValues<Race>())
        {
            var creature = "{'id':'x','art':'kreatur','name':'X','rune':'" + RuneNames.ToGerman(rune) + "','kosten':1,'volk':'"
                + RuneNames.ToGerman(race) + "','angriff':1,'leben':1,'text':'','legendaer':false,'max_kopien':1}";
            // Each pair builds a fresh database holding only the creature x.
            var loaded = CardDatabaseLoader.LoadFromJson(SampleJson.Document(creature)).Get<CreatureDefinition>("x");
            Assert.Equal((rune, race), (loaded.Rune, loaded.Race));
        }
    }
}
