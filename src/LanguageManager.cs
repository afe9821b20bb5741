/*
 * Loads an embedded semicolon-separated resource into six string lists, one column per language,
 * and translates text by finding the row whose first column matches the English text, then
 * returning the same row from the list chosen by ConfigManager.lang. LoadLocalizations has to run
 * before GetText can return translations; until then the lists are empty and GetText falls back to
 * English. Every string GetText returns has "<WEBSITE>" replaced by GetWebsite's value, which also
 * depends on the language.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace HandNotes {
    class LanguageManager {
        /// <summary>
        /// Each list holds one column of the resource, filled row by row, so an index found in
        /// langEN is used to read the other lists.
        /// </summary>
        private static List<string> langEN = new List<string>();
        private static List<string> langDE = new List<string>();
        private static List<string> langFR = new List<string>();
        private static List<string> langES = new List<string>();
        private static List<string> langIT = new List<string>();
        private static List<string> langNL = new List<string>();

        public static bool LoadLocalizations() {
            bool ok = true;
            // Fresh lists on every call, so loading again does not append a second copy of each
            // row.
            langEN = new List<string>();
            langDE = new List<string>();
            langFR = new List<string>();
            langES = new List<string>();
            langIT = new List<string>();
            langNL = new List<string>();
            string line = "";

            try {
                // Encoding.Default decodes with the system's default code page, not UTF-8.
                System.IO.StreamReader str = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes.localizations.csv"), System.Text.Encoding.Default);
                string separator = ";";
                string[] spl = null;
                while ((line = str.ReadLine()) != null) {
                    try {
                        // A row "A;B;C;D;E;F" puts A in langEN and F in langNL.
                        spl = line.Split(separator.ToCharArray());
                        langEN.Add(spl[0]);
                        langDE.Add(spl[1]);
                        langFR.Add(spl[2]);
                        langES.Add(spl[3]);
                        langIT.Add(spl[4]);
                        langNL.Add(spl[5]);
                    } catch (Exception laoae) {
                        // A bad row only shows a message and clears ok; reading continues with the
                        // next row.
                        MessageBox.Show("Error loading localization!\n(" + line + ")\nPlease contact us at www.notesmaker.example!\n" + laoae.ToString());
                        ok = false;
                    }
                }
                str.Close();
            } catch (Exception generae) {
                // Reached when the resource cannot be opened or read, such as a missing resource
                // name.
                MessageBox.Show("Error loading localization! Please contact us at www.notesmaker.example!\n" + generae.ToString());
                ok = false;
            }
            // True only if the resource was read and every row parsed.
            return ok;
        }

        public static string GetText(string englishtext) {
            string result = englishtext;
            try {
                int index = -1;
                // With "EN" the search is skipped and index stays -1, so the English text is
                // returned.
                if (ConfigManager.lang.CompareTo("EN") != 0) {
                    // Linear search for the first exact match; setting ii to Count ends the loop.
                    for (int ii = 0; ii < langEN.Count; ii++) {
                        if (langEN[ii].CompareTo(englishtext) == 0) {
                            index = ii;
                            ii = langEN.Count;
                        }
                    }
                }
                if (index == -1) return englishtext.Replace("<WEBSITE>", GetWebsite());

                // For a language code other than these five, result stays the English text.
                if (ConfigManager.lang.CompareTo("DE") == 0) result = langDE[index];
                if (ConfigManager.lang.CompareTo("FR") == 0) result = langFR[index];
                if (ConfigManager.lang.CompareTo("ES") == 0) result = langES[index];
                if (ConfigManager.lang.CompareTo("IT") == 0) result = langIT[index];
                if (ConfigManager.lang.CompareTo("NL") == 0) result = langNL[index];
            } catch (Exception) {
                return englishtext.Replace("<WEBSITE>", GetWebsite());
            }

            // Empty or whitespace-only translations fall back to English.
            if (result.Trim().Length == 0) return englishtext.Replace("<WEBSITE>", GetWebsite());
            return result.Replace("<WEBSITE>", GetWebsite());
        }

        public static string GetWebsite() {
            if (ConfigManager.lang.CompareTo("DE") == 0) return "http://de.notesmaker.example";
            else return "http://www.notesmaker.example";
        }
    }
}
