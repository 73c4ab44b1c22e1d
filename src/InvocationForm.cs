namespace Galsanix.Cards;

/// <summary>
/// Written form of a spell.
/// </summary>
public enum InvocationForm
{
    /// <summary>
    /// Each name matches a lowercase key in "formen" and "forms", e.g. "gu".
    /// </summary>
    Gu,
    Ardai,
    Vae
}
