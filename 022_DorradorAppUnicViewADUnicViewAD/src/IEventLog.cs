/*
 * Contract for a log that accepts messages and returns them as strings.
 */
using System.Collections.Generic;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    public interface IEventLog
    {
        void Add(string message);
        List<string> ToStringList();        
    }
}
