/*
 * Checks that the UI texts follow the Language value under the vault's registry key. Each language
 * is read in a fresh AppDomain, and the test restores the user's value afterwards.
 */
using System;
using BRIMENIX.Task.Office2PDF.UI;
using Microsoft.Win32;
using Xunit;

namespace Office2PDF.Tests
{
    public class LanguageTests
    {
        /// <summary>
        /// Per-user key read for the language code.
        /// </summary>
        const string VaultKey = @"Software\SolidWorks\Applications\PDMWorks Enterprise";

        static void LoadMenuCommandText()
        {
            // Runs inside the new domain. The text comes back through domain data because this
            // static method cannot return it across the domain boundary.
            AppDomain.CurrentDomain.SetData("text", TranslationForm.GetString(78, "Menu command:"));
        }

        /// <summary>The text of ID 78 as a new add-in process reads it: the language is loaded once a process.</summary>
        static string MenuCommandTextWithLanguage(RegistryKey key, string language)
        {
            key.SetValue("Language", language);
            // Flush writes the value out before the new domain reads it.
            key.Flush();
            var domain = AppDomain.CreateDomain("language " + language, null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(LoadMenuCommandText);
                return (string)domain.GetData("text");
            }
            finally
            {
                // Unloading in finally drops the domain and its loaded language even when the
                // callback throws.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void TextsComeInTheVaultLanguageAndUnknownCodesInEnglish()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(VaultKey))
            {
                // Kept so the user's own setting can be put back. A null result means there was
                // none.
                object before = key.GetValue("Language");
                try
                {
                    Assert.Equal("Menübefehl:", MenuCommandTextWithLanguage(key, "d"));
                    Assert.Equal("メニュー コマンド:", MenuCommandTextWithLanguage(key, "j"));
                    // A code the add-in does not know gives the English text.
                    Assert.Equal("Menu command:", MenuCommandTextWithLanguage(key, "Klingon"));
                }
                finally
                {
                    // With no earlier value, the test's value is deleted. Passing false keeps
                    // DeleteValue from throwing if the value is already gone.
                    if (before == null)
                        key.DeleteValue("Language", false);
                    else
                        key.SetValue("Language", before);
                    key.Flush();
                }
            }
        }
    }
}
