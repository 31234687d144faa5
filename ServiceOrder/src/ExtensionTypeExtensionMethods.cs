using System.IO;
using System.Runtime.Serialization;

namespace ExtensionTypeExtensionMethods
{
    /// <summary>
    /// Extension methods on the site's data contracts.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Returns a copy of a data contract that shares no objects with the source: it is written
        /// and read back with the DataContractSerializer, so only its data members are copied.
        /// A null source gives null.
        /// </summary>
        public static T DeepClone<T>(this T source) where T : class
        {
            if (source == null)
            {
                return null;
            }
            DataContractSerializer serializer = new DataContractSerializer(source.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, source);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
