/*
 * Copies the process environment variables into a new dictionary, casting every key and value to
 * string; later changes to the environment do not affect it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenvoVan.Utilities.AppDomainUtils
{
    public class EnviromentVariables
    {
        public static Dictionary<string, string> GetEnvironmentVariables()
        {
            return Environment.GetEnvironmentVariables()
                .Cast<System.Collections.DictionaryEntry>()
                .ToDictionary(kvp => (string)kvp.Key, kvp => (string)kvp.Value);
        }
    }
}
