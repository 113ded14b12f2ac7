/*
 * Loads a numbered string table for the PDM client language and returns translated UI strings by
 * ID. The language code is read from the current user's PDM registry key and mapped to one of the
 * embedded resource files. Each line of that file in the form "ID [text]" fills a static
 * dictionary shared by all callers. Loading happens only once, guarded by a static flag; GetString
 * triggers it on first use and otherwise falls back to the caller's default text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BRIMENIX.Task.Office2PDF.Properties;
using BRIMENIX.Task.Office2PDF.Util;
using EPDM.Interop.epdm;
using Microsoft.Win32;
using BRIMENIX.Task.Office2PDF;


namespace BRIMENIX.Task.Office2PDF.UI
{
    public class TranslationForm : UserControl
    {
        /// <summary>
        /// Set after the first load whatever language was found, so later calls never reload even
        /// if strCulture changes.
        /// </summary>
        static bool loaded = false;
        /// <summary>
        /// Keys are the numeric IDs from the resource file; when an ID appears twice, its first
        /// line wins.
        /// </summary>
        static Dictionary<int, string> translation = new Dictionary<int, string>();

        public static string strCulture = "";

        /// <summary>
        /// Each new instance re-reads the language, but the translation table is not rebuilt once
        /// it has loaded.
        /// </summary>
        public TranslationForm()
        {
            InitTranslator();
        }

        // Checks the EPDM regisrty version and apply a language. Is applyable for main Addin Form only. Task has not an inteface to set up it until going start of the EPDM.
        public static void InitTranslator()
        {
            try
            {
                // Checking the EPDM Registry for a language.
                strCulture = GetEPDMLanguage();
            }
            catch (Exception)
            {
                
            }

            // A null or empty result from the registry falls back to GB.
            if (string.IsNullOrEmpty(strCulture))
                strCulture = "GB";

            LoadTranslation();
        }

        private static void LoadTranslation()
        {
            if (loaded == true)
                return;

            // Stays empty if the code matches none of the branches below, so no translations load
            // and every GetString returns its default. The comparisons are case-sensitive, so "FR"
            // matches no branch.
            byte[] output = new byte[]{};

            // Preparing localization stream depend on language in EPDM. 
            if (strCulture == "GB")
                output = Resources.EPDMTaskAddin_gb;
            else if (strCulture == "Zhs")
                output = Resources.EPDMTaskAddin_Zhs;
            else if (strCulture == "Zht")
                output = Resources.EPDMTaskAddin_Zht;
            else if (strCulture == "Cs")
                output = Resources.EPDMTaskAddin_Cs;
            else if (strCulture == "f")
                output = Resources.EPDMTaskAddin_fr;
            else if (strCulture == "d")
                output = Resources.EPDMTaskAddin_d;
            else if (strCulture == "i")
                output = Resources.EPDMTaskAddin_i;
            else if (strCulture == "j")
                output = Resources.EPDMTaskAddin_j;
            else if (strCulture == "Ko")
                output = Resources.EPDMTaskAddin_Ko;
            else if (strCulture == "Pl")
                output = Resources.EPDMTaskAddin_Pl;
            else if (strCulture == "Ptb")
                output = Resources.EPDMTaskAddin_Ptb;
            else if (strCulture == "Ru")
                output = Resources.EPDMTaskAddin_Ru;
            else if (strCulture == "e")
                output = Resources.EPDMTaskAddin_e;
            else if (strCulture == "S")
                output = Resources.EPDMTaskAddin_S;
            else if (strCulture == "Tr")
                output = Resources.EPDMTaskAddin_Tr;

            var reader = new StreamReader(new MemoryStream(output));

            string lineOfText;

            while ((lineOfText = reader.ReadLine()) != null)
            {
                
                // Lines beginning with *, { or § are skipped, and a kept line must start with a
                // digit.
                if (!lineOfText.StartsWith("*", StringComparison.OrdinalIgnoreCase) &&
                  !lineOfText.StartsWith("{", StringComparison.OrdinalIgnoreCase) &&
                  !lineOfText.StartsWith("§", StringComparison.OrdinalIgnoreCase) &&
                  Regex.IsMatch(lineOfText, @"^\d+"))
                {
                    string id;
                    string translated;

                    // The ID is the text before the first space; a line with no space is ignored.
                    int indSpace = lineOfText.IndexOf(' ');

                    if (indSpace != -1)
                    {
                        id = lineOfText.Substring(0, indSpace);

                        int indBrace = lineOfText.IndexOf('[');

                        if (indBrace != -1)
                        {
                            // Takes everything after the first '[' up to but not including the
                            // last character. For "200 [Menu]" (length 10, '[' at 4) that is
                            // Substring(5, 4), which gives "Menu".
                            translated = lineOfText.Substring(indBrace + 1, lineOfText.Length - indBrace - 2);

                            if (!translation.ContainsKey(Convert.ToInt32(id)))
                            {
                                translation.Add(Convert.ToInt32(id), translated);
                            }
                        }
                    }
                }
            }

            loaded = true;

            
        }

        /// <summary>
        /// Loads the table on first call, then returns the stored translation for ID, or
        /// default_value when the ID is absent.
        /// </summary>
        public static string GetString(int ID, string default_value)
        {
            if (loaded == false)
                InitTranslator();

            string result = "";

            if (translation.ContainsKey(ID))
            {
                translation.TryGetValue(ID, out result);

                return result;
            }

            return default_value;
        }

        private static string GetEPDMLanguage()
        {
            string lang = "GB";

            string regPath = @"HKEY_CURRENT_USER\Software\SolidWorks\Applications\PDMWorks Enterprise";
            try
            {
                // If the key exists but has no Language value, "FR" is returned. A missing key
                // yields null, which InitTranslator turns into GB.
                lang = (string)Registry.GetValue(regPath, "Language", "FR");
            }
            catch (Exception ex)
            {
                // On a registry access error, the error is logged and GB is used.
                Logger.LogMsg(ex.ToString(), Logger.LogLevel.Error);
                lang = "GB";
            }

            return lang;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "TranslationForm";
            this.Load += new EventHandler(this.TranslationForm_Load);
            this.ResumeLayout(false);
        }

        private void TranslationForm_Load(object sender, EventArgs e)
        {
        }
    }
}
