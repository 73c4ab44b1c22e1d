/*
 * Turns the card JSON into a CardDatabase. The root must carry 'version', 'regelstand' and a
 * 'karten' array of objects, and each object is dispatched on its 'art' value to build one card
 * subclass. The Required* helpers read and validate single fields, so any missing, empty or
 * wrongly typed value stops the load with a CardDatabaseException. That message names a context:
 * 'root', 'karte', the card id, or 'id.form' inside a spell form. Rules that span several cards,
 * such as unique ids, are left to the CardDatabase constructor.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Galsanix.Cards;

public static class CardDatabaseLoader
{
    public static CardDatabase LoadFromJson(string json)
    {
        JObject root;
        // Any parse failure is rewrapped so callers only need to catch CardDatabaseException; only
        // the message of the original exception survives.
        try
        {
            root = JObject.Parse(json);
        }
        catch (Exception ex)
        {
            throw new CardDatabaseException($"Kartendatenbank ist kein gültiges JSON: {ex.Message}");
        }

        var version = RequiredString(root, "version", "root");
        var rulesVersion = RequiredString(root, "regelstand", "root");
        if (root["karten"] is not JArray cardsToken)
            throw new CardDatabaseException("Feld 'karten' fehlt oder ist kein Array.");

        var cards = new List<CardDefinition>(cardsToken.Count);
        foreach (var token in cardsToken)
        {
            if (token is not JObject obj)
                throw new CardDatabaseException("Eintrag in 'karten' ist kein Objekt.");
            cards.Add(ParseCard(obj));
        }

        return new CardDatabase(version, rulesVersion, cards);
    }

    private static CardDefinition ParseCard(JObject obj)
    {
        // The id is read with the context 'karte' because there is no id yet to name. Art and name
        // then use the id as context, and all three fields are required for every kind.
        var id = RequiredString(obj, "id", "karte");
        var art = RequiredString(obj, "art", id);
        var name = RequiredString(obj, "name", id);

        switch (art)
        {
            case "kreatur":
                return new CreatureDefinition(
                    id,
                    name,
                    ParseRune(RequiredString(obj, "rune", id), id),
                    RequiredInt(obj, "kosten", id),
                    ParseRace(RequiredString(obj, "volk", id), id),
                    RequiredInt(obj, "angriff", id),
                    RequiredInt(obj, "leben", id),
                    RequiredString(obj, "text", id, allowEmpty: true),
                    RequiredBool(obj, "legendaer", id),
                    RequiredInt(obj, "max_kopien", id));

            case "zauber":
                // Spells carry no cost or text of their own; all three forms must exist in
                // 'formen' as objects.
                if (obj["formen"] is not JObject forms)
                    throw new CardDatabaseException($"Zauber '{id}': Feld 'formen' fehlt.");
                return new SpellDefinition(
                    id,
                    name,
                    ParseRune(RequiredString(obj, "rune", id), id),
                    ParseForm(forms, "gu", InvocationForm.Gu, id),
                    ParseForm(forms, "ardai", InvocationForm.Ardai, id),
                    ParseForm(forms, "vae", InvocationForm.Vae, id),
                    RequiredInt(obj, "max_kopien", id));

            case "splitter":
                return new ShardDefinition(
                    id,
                    name,
                    ParseRune(RequiredString(obj, "rune", id), id),
                    RequiredInt(obj, "kosten", id),
                    RequiredString(obj, "text", id, allowEmpty: true),
                    RequiredInt(obj, "max_kopien", id));

            case "meister":
                // A master needs exactly two runes. A JSON null entry becomes an empty string and
                // therefore fails in ParseRune as an unknown rune.
                if (obj["runen"] is not JArray runes || runes.Count != 2)
                    throw new CardDatabaseException($"Meister '{id}': 'runen' muss genau 2 Einträge haben.");
                var first = ParseRune(runes[0].Value<string>() ?? "", id);
                var second = ParseRune(runes[1].Value<string>() ?? "", id);
                // The two runes must differ and neither may be Neutral, so a loaded master always
                // spans two of the five color runes.
                if (first == second)
                    throw new CardDatabaseException($"Meister '{id}': beide Runen sind identisch.");
                if (first == Rune.Neutral || second == Rune.Neutral)
                    throw new CardDatabaseException($"Meister '{id}': Neutral ist keine Meister-Rune.");
                // A missing or whitespace-only 'kurzname' falls back to the full name.
                return new RuneMasterDefinition(
                    id,
                    name,
                    OptionalString(obj, "kurzname") ?? name,
                    first,
                    second,
                    RequiredString(obj, "text", id, allowEmpty: true));

            case "hohe_rune":
                var rune = ParseRune(RequiredString(obj, "rune", id), id);
                // Neutral is rejected here; a second high rune for the same rune is caught later
                // by CardDatabase.
                if (rune == Rune.Neutral)
                    throw new CardDatabaseException($"Hohe Rune '{id}': Neutral hat keine hohe Rune.");
                return new HighRuneDefinition(
                    id,
                    name,
                    rune,
                    RequiredString(obj, "text", id, allowEmpty: true));

            default:
                throw new CardDatabaseException($"Karte '{id}': unbekannte art '{art}'.");
        }
    }

    /// <summary>
    /// Form text must be non-empty, unlike card text fields, which accept an empty string. The
    /// context 'id.key' points to the failing form, e.g. 'x.ardai'.
    /// </summary>
    private static SpellForm ParseForm(JObject forms, string key, InvocationForm form, string cardId)
    {
        if (forms[key] is not JObject f)
            throw new CardDatabaseException($"Zauber '{cardId}': Form '{key}' fehlt.");
        return new SpellForm(
            form,
            RequiredInt(f, "kosten", $"{cardId}.{key}"),
            RequiredString(f, "text", $"{cardId}.{key}"));
    }

    /// <summary>
    /// Maps the German rune spellings used in the JSON by exact, case-sensitive match; anything
    /// else, including the empty string, throws.
    /// </summary>
    private static Rune ParseRune(string value, string cardId) => value switch
    {
        "Stärke" => Rune.Strength,
        "Geschicklichkeit" => Rune.Agility,
        "Lebenskraft" => Rune.Vitality,
        "Wissen" => Rune.Knowledge,
        "Wille" => Rune.Will,
        "Neutral" => Rune.Neutral,
        _ => throw new CardDatabaseException($"Karte '{cardId}': unbekannte Rune '{value}'.")
    };

    /// <summary>
    /// Same exact-match mapping for the creature race in 'volk'.
    /// </summary>
    private static Race ParseRace(string value, string cardId) => value switch
    {
        "Mensch" => Race.Human,
        "Tier" => Race.Beast,
        "Zwerg" => Race.Dwarf,
        "Elb" => Race.Elf,
        _ => throw new CardDatabaseException($"Karte '{cardId}': unbekanntes Volk '{value}'.")
    };

    /// <summary>
    /// Returns null both for an absent field and for whitespace-only text, so callers can apply a
    /// fallback with ??.
    /// </summary>
    private static string? OptionalString(JObject obj, string field)
    {
        var value = (string?)obj[field];
        return string.IsNullOrWhiteSpace(value) ? null : value;
    }

    /// <summary>
    /// A JSON null counts as missing. With allowEmpty an empty string passes; whitespace-only text
    /// passes even without it, since only a length of zero is checked.
    /// </summary>
    private static string RequiredString(JObject obj, string field, string context, bool allowEmpty = false)
    {
        var token = obj[field];
        if (token is null || token.Type == JTokenType.Null)
            throw new CardDatabaseException($"'{context}': Feld '{field}' fehlt.");
        var value = token.Value<string>() ?? "";
        if (!allowEmpty && value.Length == 0)
            throw new CardDatabaseException($"'{context}': Feld '{field}' ist leer.");
        return value;
    }

    private static int RequiredInt(JObject obj, string field, string context)
    {
        var token = obj[field];
        if (token is null || token.Type == JTokenType.Null)
            throw new CardDatabaseException($"'{context}': Feld '{field}' fehlt.");
        // Only an integer token is accepted; a float such as 2.0 or a numeric string such as "2"
        // is rejected rather than converted.
        if (token.Type != JTokenType.Integer)
            throw new CardDatabaseException($"'{context}': Feld '{field}' ist keine ganze Zahl.");
        return token.Value<int>();
    }

    private static bool RequiredBool(JObject obj, string field, string context)
    {
        var token = obj[field];
        if (token is null || token.Type == JTokenType.Null)
            throw new CardDatabaseException($"'{context}': Feld '{field}' fehlt.");
        // Likewise only true or false is accepted; 0, 1 or "true" are rejected.
        if (token.Type != JTokenType.Boolean)
            throw new CardDatabaseException($"'{context}': Feld '{field}' ist kein Bool.");
        return token.Value<bool>();
    }
}
