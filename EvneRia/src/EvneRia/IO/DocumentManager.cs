using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using EvneRia.Core;
using EvneRia.Objects;

namespace EvneRia.IO
{
    /// <summary>
    /// Reads and writes label files (.cfl): the BinaryFormatter form of a Document.
    /// </summary>
    public static class DocumentManager
    {
        /// <summary>
        /// Reads a document. Its shapes are joined again to its list, which saving does not
        /// keep, so selecting them reaches the document.
        /// </summary>
        public static Document Load(string fileName)
        {
            Document document;
            using (FileStream stream = File.OpenRead(fileName))
            {
                document = (Document)new BinaryFormatter().Deserialize(stream);
            }
            foreach (DrawObject item in document.Items)
                document.Items.PrepareObject(item);
            return document;
        }

        /// <summary>
        /// Writes the document and marks it saved.
        /// </summary>
        public static void Save(Document document, string fileName)
        {
            using (FileStream stream = File.Create(fileName))
            {
                new BinaryFormatter().Serialize(stream, document);
            }
            document.SetDirtyFlag(false);
        }
    }
}
