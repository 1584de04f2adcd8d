/*
 * Marks whether an element came from brace text or bracketed hex digits.
 */
namespace Dorrador.Utils.DataMarkupLanguage
{
    public enum DfmlTag
    {
        Hexadecimal,
        AsciiString
    }
}
