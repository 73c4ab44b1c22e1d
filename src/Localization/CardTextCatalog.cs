/*
 * Holds one language's translated card names and texts, keyed by card id. It resolves what to
 * display by preferring the translation and otherwise falling back to the German values in the
 * card definitions. LoadFromJson builds a catalog from a language file, and NameOf and both TextOf
 * overloads answer display queries. MissingTranslations compares a catalog against a CardDatabase
 * and lists the ids that still lack text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Galsanix.Cards.Localization;

/// <summary>
/// Übersetzte Texte einer Karte: <c>Name</c> und Kartentext, bei Zaubern zusätzlich je Zauberform.
/// Die spielmechanischen Werte leben in der Kartendatenbank.
/// </summary>
public sealed class LocalizedCard
{
    public LocalizedCard(string name, string text, IReadOnlyDictionary<InvocationForm, string>? forms)
    {
        Name = name;
        Text = text;
        Forms = forms;
    }

    public string Name { get; }
    public string Text { get; }
    /// <summary>Null bei Karten ohne Zauber-Form.</summary>
    public IReadOnlyDictionary<InvocationForm, string>? Forms { get; }

    /// <summary>
    /// Falls back to Text only when Forms is null or lacks the key. Catalogs built by LoadFromJson
    /// fill all three keys, so a form absent from the file yields an empty string there rather than
    /// Text.
    /// </summary>
    public string TextFor(InvocationForm form) =>
        Forms is not null && Forms.TryGetValue(form, out var t) ? t : Text;
}

public sealed class CardTextCatalog
{
    private readonly Dictionary<string, LocalizedCard> _cards;

    public CardTextCatalog(string language, string cardDatabaseVersion,
        Dictionary<string, LocalizedCard> cards)
    {
        Language = language;
        CardDatabaseVersion = cardDatabaseVersion;
        // The dictionary is stored by reference, so later changes the caller makes to it show up
        // in this catalog.
        _cards = cards;
    }

    public string Language { get; }
    /// <summary>Entspricht der Spieldatenbank, gegen die übersetzt wurde — leer bedeutet "alt/unbekannt".</summary>
    public string CardDatabaseVersion { get; }
    public int Count => _cards.Count;
    public IReadOnlyDictionary<string, LocalizedCard> Cards => _cards;

    public bool TryGet(string cardId, out LocalizedCard card) => _cards.TryGetValue(cardId, out card!);

    /// <summary>Anzeigename der Karte in dieser Sprache; Fallback ist der mitgelieferte Deutsche Name.</summary>
    public string NameOf(CardDefinition card) =>
        _cards.TryGetValue(card.Id, out var l) ? l.Name : card.Name;

    /// <summary>Kartentext in dieser Sprache; ein übersetzter leerer Text fällt auf den Deutschen zurück.</summary>
    public string TextOf(CardDefinition card)
    {
        // An entry with empty text counts as untranslated. Spells have no single Text, so without
        // a translation they yield an empty string; use the per-form overload for them.
        if (_cards.TryGetValue(card.Id, out var l) && l.Text.Length > 0)
            return l.Text;
        return card switch
        {
            CreatureDefinition c => c.Text,
            ShardDefinition s => s.Text,
            RuneMasterDefinition m => m.Text,
            HighRuneDefinition h => h.Text,
            _ => string.Empty
        };
    }

    /// <summary>Kartentext eines Zaubers in einer bestimmten Form in dieser Sprache (leer → Deutsch der Datenbank).</summary>
    public string TextOf(SpellDefinition spell, InvocationForm form)
    {
        // All three conditions must hold. Otherwise the German text of that form from the database
        // is returned; for example, an empty translated 'vae' yields spell.Vae.Text.
        if (_cards.TryGetValue(spell.Id, out var l) && l.Forms is not null
            && l.Forms.TryGetValue(form, out var t) && t.Length > 0)
            return t;
        return spell[form].Text;
    }

    public static CardTextCatalog LoadFromJson(string json)
    {
        JObject root;
        try
        {
            root = JObject.Parse(json);
        }
        catch (Exception e)
        {
            throw new CardDatabaseException($"Sprachkatalog ist kein gültiges JSON: {e.Message}");
        }

        // Only 'language' is mandatory; a missing 'cardDatabaseVersion' becomes an empty string.
        var language = root.Value<string>("language")
            ?? throw new CardDatabaseException("Sprachkatalog: Feld 'language' fehlt.");
        var version = root.Value<string>("cardDatabaseVersion") ?? "";

        var cards = new Dictionary<string, LocalizedCard>(StringComparer.Ordinal);
        // A missing or non-object 'cards' yields an empty catalog. Entries that are not objects
        // are skipped rather than failing the load.
        if (root["cards"] is JObject obj)
        {
            foreach (var prop in obj.Properties())
            {
                if (prop.Value is not JObject v)
                {
                    continue;
                }
                Dictionary<InvocationForm, string>? forms = null;
                if (v["forms"] is JObject f)
                {
                    forms = new Dictionary<InvocationForm, string>
                    {
                        [InvocationForm.Gu] = f.Value<string>("gu") ?? "",
                        [InvocationForm.Ardai] = f.Value<string>("ardai") ?? "",
                        [InvocationForm.Vae] = f.Value<string>("vae") ?? ""
                    };
                }
                // A missing name falls back to the card id itself, and a missing text to an empty
                // string.
                cards[prop.Name] = new LocalizedCard(
                    v.Value<string>("name") ?? prop.Name,
                    v.Value<string>("text") ?? "",
                    forms);
            }
        }

        return new CardTextCatalog(language, version, cards);
    }

    /// <summary>Gibt die Ids der Spielkarten zurück, die keine(n) Übersetzung(sname) haben.</summary>
    public IReadOnlyList<string> MissingTranslations(CardDatabase database)
    {
        // Each card is listed at most once, and a missing entry or an empty name is enough to list
        // it. Only spells are also checked for text, and they need all three form texts non-empty;
        // the card text of other kinds is not checked.
        var missing = new List<string>();
        foreach (var card in database.All)
        {
            if (!_cards.TryGetValue(card.Id, out var l))
            {
                missing.Add(card.Id);
                continue;
            }
            if (l.Name.Length == 0)
            {
                missing.Add(card.Id);
                continue;
            }
            if (card is SpellDefinition)
            {
                if (l.Forms is null || AnyEmpty(l.Forms))
                    missing.Add(card.Id);
            }
        }
        return missing;
    }

    private static bool AnyEmpty(IReadOnlyDictionary<InvocationForm, string> forms)
    {
        foreach (var v in forms.Values)
            if (v.Length == 0)
                return true;
        return false;
    }
}
