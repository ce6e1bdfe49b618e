/*
 * UI settings saved as options.ui.xml: main window placement, skin name and UI language. The
 * placement defaults to a 950 by 600 window at the primary screen's working-area corner. The
 * language defaults to German or English depending on the current UI culture.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Polenter.Serialization;

namespace Polenter.Cytenia.Options.UI
{
    public class UIOptions : GenericOptions
    {
        private string _culture;
        private FormPlacement _mainForm;

        public FormPlacement MainForm
        {
            get
            {
                if (_mainForm == null)
                {
                    // These defaults apply only when nothing was set or loaded, and IsMaximized
                    // stays false.
                    _mainForm = new FormPlacement();
                    _mainForm.Location = Screen.PrimaryScreen.WorkingArea.Location;
                    _mainForm.Size = new Size(950, 600);
                }

                return _mainForm;
            }
            set { _mainForm = value; }
        }

        public string SkinName { get; set; }

        public string Culture
        {
            get
            {
                if (String.IsNullOrEmpty(_culture))
                {
                    string languageAndCountry = CultureInfo.CurrentUICulture.Name;
                    // Takes the leading word characters of the culture name, so "de-AT" gives
                    // "de"; any other language maps to "en", for example "fr-FR". An empty name,
                    // as for the invariant culture, gives no match and also "en".
                    Match match = Regex.Match(languageAndCountry, @"(?<prefix>\w+)");

                    if (match.Value == "de")
                    {
                        _culture = "de";
                    }
                    else
                    {
                        _culture = "en";
                    }
                }

                return _culture;
            }
            set
            {
                _culture = value;
            }
        }

        protected override string GetShortFilename()
        {
            return "options.ui.xml";
        }
    }
}
