/*
 * Persists a layout object as XML in a fixed file under the user's local application data folder.
 * CurrentLayout and DefaultLayout are shared static instances. SaveCurrentLayout writes
 * CurrentLayout only when SerializationData.Equals reports it differs from DefaultLayout,
 * LoadCurrentLayout replaces it from the file if one exists, and ResetCurrentLayout deletes the
 * file and starts a new instance.
 */
using SDManager3.Common.Data;
using System;
using System.IO;
using System.Xml.Serialization;

namespace SDManager3.Common
{
    public class Serialization
    {
        public static SerializationData CurrentLayout = new();
        public static SerializationData DefaultLayout = new();
        /// <summary>
        /// Full path of the saved layout. The save method recreates its parent folder before
        /// writing.
        /// </summary>
        internal static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OMRON", "SD Manager 3", "CurrentLayout.xml");

        public static void SaveCurrentLayout()
        {
            // Only Save if Different
            if (!CurrentLayout.Equals(DefaultLayout))
            {
                // Ensures path exists
                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OMRON", "SD Manager 3"));

                XmlSerializer x = new(typeof(SerializationData));
                // StreamWriter with only a path overwrites any existing file with UTF-8 text.
                TextWriter writer = new StreamWriter(path);
                x.Serialize(writer, CurrentLayout);
                writer.Close();
            }
        }

        public static void LoadCurrentLayout()
        {
            if (File.Exists(path))
            {
                XmlSerializer x = new(typeof(SerializationData));
                using StreamReader reader = new(path);
                // Deserialize throws InvalidOperationException on malformed XML, and CurrentLayout
                // is then left unchanged.
                CurrentLayout = (SerializationData)x.Deserialize(reader);
                reader.Close();
            }
        }

        public static void ResetCurrentLayout()
        {
            if (File.Exists(path))
            {
                // With the file gone, a later LoadCurrentLayout finds nothing and keeps the fresh
                // instance.
                File.Delete(path);
            }
            CurrentLayout = new SerializationData();
        }
    }
}
