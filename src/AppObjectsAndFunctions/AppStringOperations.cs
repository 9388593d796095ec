using System;
using System.Collections;
using System.IO;

namespace AppObjectsAndFunctions
{
    /// <summary>
    /// Text helpers: reading the settings file.
    /// </summary>
    public class AppStringOperations
    {
        /// <summary>
        /// Reads one key and value per line, split at the first separator, so a value may hold the
        /// separator too. Keys and values are trimmed; lines without the separator are skipped.
        /// Returns null when the file is missing or cannot be read (a read error is logged).
        /// </summary>
        public Hashtable ReadPropertiesFromFileInHashTable(string pathWithFileName, string separator)
        {
            if (!File.Exists(pathWithFileName))
            {
                return null;
            }

            try
            {
                Hashtable properties = new Hashtable();
                foreach (string line in File.ReadAllLines(pathWithFileName))
                {
                    int index = line.IndexOf(separator, StringComparison.Ordinal);
                    if (index >= 0)
                    {
                        properties[line.Substring(0, index).Trim()] = line.Substring(index + separator.Length).Trim();
                    }
                }

                return properties;
            }
            catch (Exception ex)
            {
                AppCurrentContext.GetInstance().LogError(ex);
                return null;
            }
        }
    }
}
