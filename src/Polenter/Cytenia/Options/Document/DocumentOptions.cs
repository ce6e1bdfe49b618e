/*
 * Holds document defaults: measurement unit, paper size, culture and a list of default
 * dictionaries, persisted as options.document.xml through the shared options storage. The
 * constructor picks unit and paper from the current region. The culture and dictionary getters
 * fill in a value on first read, so callers never get null or empty from them.
 */
using System.Drawing.Printing;
using System.Globalization;
using DevExpress.Office;
using Polenter.Serialization;

namespace Polenter.Cytenia.Options.Document
{
    public class DocumentOptions : GenericOptions
    {
        private string _culture;
        private string[] _defaultDictionaries;

        /// <summary>
        /// Regional defaults are set here, so the fresh instance Load returns when no file exists
        /// already has them.
        /// </summary>
        public DocumentOptions()
        {
            initializeByCulture();
        }

        public DocumentUnit Unit
        {
            get;
            set;
        }

        // ReSharper disable MemberCanBePrivate.Global
        [ExcludeFromSerialization]
        public PaperKind PaperKind
        {
            // Marked excluded from serialization, so the saved file never holds it; it comes only
            // from the constructor's region check or from callers.
            get;
            set;
        }

        public string Culture
        {
            get
            {
                // An unset or empty culture falls back to the current culture's name, for example
                // "de-DE", and that value is kept, so a later Save writes it out.
                if (string.IsNullOrEmpty(_culture))
                {
                    _culture = CultureInfo.CurrentCulture.Name;
                }

                return _culture;
            }
            set { _culture = value; }
        }

        private void initializeByCulture()
        {
            // Metric regions get centimetres and A4; other regions get inches, and PaperKind keeps
            // its enum default.
            bool isMetric = RegionInfo.CurrentRegion.IsMetric;

            if (isMetric)
            {
                Unit = DocumentUnit.Centimeter;
                PaperKind = PaperKind.A4;
            }
            else
            {
                Unit = DocumentUnit.Inch;
            }
        }

        // ReSharper restore MemberCanBePrivate.Global

        public string[] DefaultDictionaries
        {
            get
            {
                // A missing list becomes an empty array that is stored, so later reads return the
                // same instance.
                if (_defaultDictionaries == null)
                {
                    _defaultDictionaries = new string[0];
                }

                return _defaultDictionaries;
            }
            set { _defaultDictionaries = value; }
        }

        protected override string GetShortFilename()
        {
            return "options.document.xml";
        }
    }
}
