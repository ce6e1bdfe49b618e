using Polenter.Cytenia.Updating;
using System;
using System.Text;
using System.Windows.Forms;
using Polenter.Cytenia;
using Polenter.Cytenia.Licensing;
using DevExpress.XtraEditors;
using App.Licensing.Products;
using HelperUtilities;
using Licensing;
using d;

namespace Licensing3
{
    /// <summary>
    /// For general code dealing with product activation by user.
    /// </summary>
    internal abstract class LicenseBase
    {
        private static LicenseBase instance;

        private LicenseType _licenseTypeType;

        protected LicenseBase()
        {
        }

        protected abstract bool CheckActivated();

        /// <summary>
        /// Checks wheter input string is a valid activation key.
        /// </summary>
        protected abstract bool IsActivationKeyValid(string activationKey);

        /// <summary>
        /// How many days are left of trial.
        /// </summary>
        public abstract int GetDaysRemaining();

        public abstract int GetTrialPeriod();

        public abstract void AddProductInformation(ProductInformationCollection info);

        /// <summary>
        /// True if the license is activated or in trial.
        /// </summary>
        public bool IsUsable()
        {
            return IsActivated() || IsInTrial();
        }

        /// <summary>
        /// True if the license is not activated and trial days are left.
        /// </summary>
        public bool IsInTrial()
        {
            // Each call re-runs CheckActivated and GetDaysRemaining, so results follow the current
            // provider state rather than the cached license type.
            return !IsActivated() && GetDaysRemaining() > 0;
        }

        /// <summary>
        /// True if the license is not activated and no trial days are left.
        /// </summary>
        public bool IsExpired()
        {
            // Exactly one of IsActivated, IsInTrial and IsExpired holds for a given provider
            // state.
            return !IsActivated() && !(GetDaysRemaining() > 0);
        }

        /// <summary>
        /// Is the product activated.
        /// </summary>
        public bool IsActivated()
        {
            return CheckActivated();
        }

        public static LicenseBase GetInstance()
        {
            // Lazy creation without locking, so it assumes calls from the UI thread; two threads
            // could each build a provider.
            if (instance == null)
            {
                instance = new ProductLicenseProvider();
            }
            return instance;
        }

        /// <summary>
        /// Cached license type.
        /// </summary>
        public LicenseType GetLicenseType()
        {
            // Unknown doubles as the "not yet computed" marker, so a derived type of Unknown would
            // be recomputed on every call.
            if (_licenseTypeType == LicenseType.Unknown)
            {
                _licenseTypeType = DetermineLicenseType();
            }
            return _licenseTypeType;
        }

        /// <summary>
        /// Get license type. 
        /// </summary>
        /// <remarks>
        /// Full Version has priority over Trial.
        /// </remarks>
        private LicenseType DetermineLicenseType()
        {
            // Activation is checked first so an activated product reports Full even while trial
            // days remain.
            if (IsActivated())
            {
                return LicenseType.Full;
            }
            // Zero or negative days fall through to AfterTrial, matching IsExpired.
            if (GetDaysRemaining() > 0)
            {
                return LicenseType.Trial;
            }
            return LicenseType.AfterTrial;
        }

        /// <summary>
        /// Activation key file from OpenFileDialog.
        /// Is the licence valid in the end.
        /// </summary>
        public bool BrowseLicenseFile()
        {
            using (OpenFileDialog of = new OpenFileDialog())
            {
                of.CheckFileExists = true;
                of.CheckPathExists = true;
                of.Filter = string.Format("{0} (*.ASKI)|*.ASKI|{1} (*.*)|*.*", Captions.ActivationKey,
                                          Captions.AllFiles);

                of.Multiselect = false;
                if (of.ShowDialog() == DialogResult.OK)
                {
                    // The selected file path is what gets validated as the activation key; a
                    // cancelled dialog returns false.
                    return ActivateLicense((string)of.FileName);
                }
            }
            return false;
        }

        /// <summary>
        /// Adds an activation key.
        /// Is the licence valid in the end.
        /// </summary>
        public bool ActivateLicense(string activationKey)
        {
            StringBuilder sb;

            // check format of the key
            if (!IsActivationKeyValid(activationKey))
            {
                // On an invalid key the cached type is left untouched and the user sees the
                // rejected value labelled as a file name.
                sb = new StringBuilder();

                sb.AppendLine(Sentences.ActivationKeyIsInvalid);
                sb.AppendLine(string.Format("{0} : {1}", Captions.Filename, activationKey));
                XtraMessageBox.Show(sb.ToString(), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            // The cache must be cleared before reading the type name, otherwise the message would
            // still show the type cached before activation.
            ResetCachedLicenseTypeType();
            // The name is computed from the provider state, not from the key just passed in.
            string licenseTypeName = GetLicenseTypeName();
            sb = new StringBuilder();
            string productAndLicense = string.Format("{0} ({1})", System.Windows.Forms.Application.ProductName, licenseTypeName);
            sb.AppendLine(string.Format(Sentences.ThankYouForActivating0, productAndLicense));
            sb.AppendLine(GetProductInformationText());
            XtraMessageBox.Show(sb.ToString(), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        /// <summary>
        /// Resets cached license type to unknown.
        /// Is called when a new activation key is added.
        /// </summary>
        private void ResetCachedLicenseTypeType()
        {
            _licenseTypeType = LicenseType.Unknown;
        }

        public string GetLicenseTypeName()
        {
            switch (GetLicenseType())
            {
                case LicenseType.Trial:
                    return Captions.LicenseType_Trial;
                case LicenseType.AfterTrial:
                    return Captions.LicenseType_AfterTrial;
                case LicenseType.Full:
                    return Captions.LicenseType_Full;
                default:
                    // Reached only for Unknown or any other value, giving an empty caption.
                    return string.Empty;
            }
        }

        /// <summary>
        /// All informations like Name and Version, license, operating system and culture.
        /// </summary>
        public ProductInformationCollection GetProductInformation()
        {
            ProductInformationCollection Info = new ProductInformationCollection();

            Info.Add(new ProductInformation(Captions.ProductName, System.Windows.Forms.Application.ProductName));
            Info.Add(new ProductInformation(Captions.Version, AppHelpers.GetVersion()));

            string licenceTypeText = GetLicenseTypeName();
            // Days left are appended only in trial, e.g. "Trial : 5 days left" when the captions
            // read that way.
            if (IsInTrial())
            {
                string daysLeft = string.Format(Captions.XDaysLeft, GetDaysRemaining());
                Info.Add(new ProductInformation(Captions.License, string.Format("{0} : {1}", licenceTypeText, daysLeft)));
            }
            else
            {
                Info.Add(new ProductInformation(Captions.License, licenceTypeText));
            }

            ProductRequest pr = AppHelpers.CreateProductRequest();
            Info.Add(new ProductInformation(Captions.License_Information_OS, pr.OperatingSystem));
            Info.Add(new ProductInformation(Captions.License_Information_Culture, pr.Culture));
            // Provider-specific entries go after the common rows, so they always appear last.
            AddProductInformation(Info);

            return Info;
        }

        /// <summary>
        /// Body of the dialog "Information about license". 
        /// </summary>
        public string GetProductInformationText()
        {
            // create text
            StringBuilder s = new StringBuilder();

            foreach (var l in GetProductInformation())
            {
                // Both parts are quoted so empty values still show as ''.
                s.AppendLine(string.Format("'{0}' : '{1}'", l.Caption, l.Value));
            }
            return s.ToString();
        }
    }
}
