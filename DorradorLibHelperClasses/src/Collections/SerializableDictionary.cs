using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Dorrador.Lib.HelperClasses.Collections
{
    /// <summary>
    /// A Dictionary that the binary Serializer can write and read back as a field of a project
    /// object.
    /// </summary>
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public SerializableDictionary()
        {
        }

        protected SerializableDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
