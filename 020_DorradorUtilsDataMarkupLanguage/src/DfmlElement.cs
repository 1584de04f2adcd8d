/*
 * Pairs one parsed chunk's text with a tag saying whether it came from string or hex delimiters.
 */
namespace Dorrador.Utils.DataMarkupLanguage
{
    public class DfmlElement
    {
        public string Data { get; set; }

        public DfmlTag DfmlTag { get; set; }

        public DfmlElement( string data, DfmlTag dfmlTag )
        {
            this.Data    = data;
            this.DfmlTag = dfmlTag;
        }
    }
}
