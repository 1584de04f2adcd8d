using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Dorrador.Lib.HelperClasses.Serialization
{
    /// <summary>
    /// Writes an object graph to a file and reads it back with its runtime types (binary
    /// formatter). The file is opened without sharing while it is read or written, so a second
    /// reader or writer fails instead of seeing half a file.
    /// </summary>
    public class Serializer
    {
        public void SerializeObject(string filePath, object obj)
        {
            using (var stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                new BinaryFormatter().Serialize(stream, obj);
            }
        }

        public object DeserializeObject(string filePath)
        {
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
