/*
 * Wraps a list that the parser fills with elements in match order.
 */
namespace Dorrador.Utils.DataMarkupLanguage
{
    using System.Collections.Generic;

    public class DfmlElementCollection
    {
        public List<DfmlElement> DfmlElements { get; } = new List<DfmlElement>();
    }
}
