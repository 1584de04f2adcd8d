namespace Dorrador.Lib.Font
{
    /// <summary>
    /// Text fonts keep the size of their glyphs; numeric fonts get cells twice as high as wide,
    /// the size the display assumes for numeric elements.
    /// </summary>
    public enum FontTypes
    {
        Text,
        Numeric
    }
}
