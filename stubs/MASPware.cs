// Stand-in for the maker's own library MASPware (language manager and registration code
// evaluator). Written from HandNotes' calls alone.
using System;
using System.Collections.Generic;
using System.IO;

namespace MASPware
{
    /// <summary>
    /// Holds one table of texts per language ID. The key of every table is the text in the
    /// default language.
    /// </summary>
    public class LanguageManager
    {
        private string defaultID;
        private string targetID;
        private Dictionary<string, Dictionary<string, string>> tables = new Dictionary<string, Dictionary<string, string>>();

        public LanguageManager() : this("EN", "EN")
        {
        }

        public LanguageManager(string defaultID, string targetID)
        {
            this.defaultID = defaultID;
            this.targetID = targetID;
        }

        /// <summary>
        /// Reads lines "text in the default language&lt;TAB&gt;translation"; lines without a tab
        /// are skipped. A missing stream adds an empty table.
        /// </summary>
        public void AddTranslation(string id, Stream stream)
        {
            Dictionary<string, string> table = new Dictionary<string, string>();
            if (stream != null)
            {
                using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0)
                            table[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                }
            }
            tables[id] = table;
        }

        /// <summary>
        /// The target language's text, or the key itself when that language has none.
        /// </summary>
        public string Translate(string text)
        {
            Dictionary<string, string> table;
            string translation;
            if (text != null && tables.TryGetValue(targetID, out table) && table.TryGetValue(text, out translation) && translation.Length > 0)
                return translation;
            return text;
        }

        public void SetTargetID(string id)
        {
            targetID = id;
        }
    }

    /// <summary>
    /// The evaluator that would compute the registration code from the owner name. No code is
    /// made here: every call is refused, so the program stays the unregistered demo.
    /// </summary>
    public static class RPNCodeEvaluator
    {
        public static string CalculateCode(string ownername, string rpn)
        {
            throw new NotSupportedException("Registration codes are not evaluated by this stand-in.");
        }
    }
}
