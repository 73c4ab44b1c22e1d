/*
 * Prints every card of the bundled database with its name and text in one language, from the first
 * argument or else the first available language, then lists what that catalog leaves untranslated.
 */
using System;
using Galsanix.Cards;

// Beispiel: gibt die mitgelieferte Kartendatenbank in einer Sprache aus.
var language = args.Length > 0 ? args[0] : BundledCards.AvailableLanguages[0];
var database = BundledCards.Database;
var catalog = BundledCards.Catalog(language);

Console.WriteLine($"Version {database.Version}, Regelstand {database.RulesVersion}");
foreach (var card in database.All)
{
    Console.WriteLine($"{card.Kind}: {catalog.NameOf(card)} - {catalog.TextOf(card)}");
    // Spells also print each invocation form with its own cost and translated text.
    if (card is SpellDefinition spell)
        foreach (var form in spell.Forms)
            Console.WriteLine($"  {form.Form} ({form.ManaCost}): {catalog.TextOf(spell, form.Form)}");
}
Console.WriteLine("Fehlende Übersetzungen: " + string.Join(", ", catalog.MissingTranslations(database)));
