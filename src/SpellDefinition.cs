/*
 * Models a spell as a deck card with three forms, each carrying its own cost and text. A form can
 * be reached by property, by indexer or in a fixed sequence.
 */
using System.Collections.Generic;

namespace Galsanix.Cards;

/// <summary>
/// Written form of a spell with its own mana cost and text.
/// </summary>
public sealed class SpellForm
{
    public SpellForm(InvocationForm form, int manaCost, string text)
    {
        Form = form;
        ManaCost = manaCost;
        Text = text;
    }

    public InvocationForm Form { get; }
    public int ManaCost { get; }
    public string Text { get; }
}

public sealed class SpellDefinition : DeckCardDefinition
{
    public SpellDefinition(string id, string name, Rune rune, SpellForm gu, SpellForm ardai, SpellForm vae, int maxCopies)
        : base(id, name, CardKind.Spell, rune, maxCopies)
    {
        Gu = gu;
        Ardai = ardai;
        Vae = vae;
    }

    public SpellForm Gu { get; }
    public SpellForm Ardai { get; }
    public SpellForm Vae { get; }

    /// <summary>
    /// Any value other than Gu or Ardai, including one outside the enum, returns Vae.
    /// </summary>
    public SpellForm this[InvocationForm form] => form switch
    {
        InvocationForm.Gu => Gu,
        InvocationForm.Ardai => Ardai,
        InvocationForm.Vae => Vae,
        _ => Vae
    };

    /// <summary>
    /// Yields Gu, Ardai and Vae in that order, built anew on each enumeration.
    /// </summary>
    public IEnumerable<SpellForm> Forms
    {
        get
        {
            yield return Gu;
            yield return Ardai;
            yield return Vae;
        }
    }
}
