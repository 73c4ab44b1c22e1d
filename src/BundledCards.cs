using System;
using System.Collections.Generic;
using System.IO;
using Galsanix.Cards.Localization;

namespace Galsanix.Cards;

/// <summary>
/// Die mit dem Spiel ausgelieferte Kartendatenbank. Die JSON-Datei ist in die Assembly eingebettet.
/// </summary>
public static class BundledCards
{
    private const string CardsResource = "Galsanix.Cards.cards.json";

    /// <summary>
    /// Built on first access to Database; a missing resource or any validation error surfaces there
    /// as CardDatabaseException, and Lazy caches that exception for later calls too.
    /// </summary>
    private static readonly Lazy<CardDatabase> LazyDatabase =
        new(() => CardDatabaseLoader.LoadFromJson(ReadResource(CardsResource)));

    public static CardDatabase Database => LazyDatabase.Value;

    /// <summary>
    /// Verfügbare Sprachen, in der von der App gezeigten Reihenfolge. Die erste ist der Fallback.
    /// Jede Sprache kommt aus der eingebetteten Ressource <c>Galsanix.Cards.i18n.&lt;code&gt;.json</c>.
    /// </summary>
    public static IReadOnlyList<string> AvailableLanguages { get; } = new[] { "de", "en" };

    /// <summary>Lädt (und cached) den Text-Katalog für die angegebene Sprache.
    /// Eine fehlende Sprache fällt auf Deutsch zurück ("de").</summary>
    public static CardTextCatalog Catalog(string language)
    {
        // Null, empty or blank language becomes "de" before the cache lookup, so all of them share
        // the German entry.
        if (string.IsNullOrWhiteSpace(language))
            language = "de";
        // The lock covers lookup, load and store, so concurrent callers for one language parse its
        // catalog only once.
        lock (Catalogs)
        {
            if (Catalogs.TryGetValue(language, out var cached))
                return cached;
            // An unknown language loads the German file but is cached under its own key, so later
            // calls for it also get German without reading the resource again.
            var json = TryReadResource("Galsanix.Cards.i18n." + language.ToLowerInvariant() + ".json")
                ?? ReadResource("Galsanix.Cards.i18n.de.json");
            var catalog = CardTextCatalog.LoadFromJson(json);
            // The dictionary ignores case, so "EN" and "en" share one cache entry.
            Catalogs[language] = catalog;
            return catalog;
        }
    }

    private static string ReadResource(string name) =>
        TryReadResource(name) ?? throw new CardDatabaseException($"Eingebettete Ressource fehlt: {name}");

    /// <summary>
    /// Returns null only when the resource name is absent from this assembly; a present but empty
    /// resource yields an empty string.
    /// </summary>
    private static string? TryReadResource(string name)
    {
        var assembly = typeof(BundledCards).Assembly;
        using var stream = assembly.GetManifestResourceStream(name);
        if (stream is null) return null;
        using var reader = new StreamReader(stream);
        return reader.ReadToEnd();
    }

    /// <summary>
    /// Declared after Catalog but static, so it exists before any call.
    /// </summary>
    private static readonly Dictionary<string, CardTextCatalog> Catalogs = new(StringComparer.OrdinalIgnoreCase);
}
