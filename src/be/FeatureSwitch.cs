using ao;
using o;

namespace be
{
    /// <summary>
    /// The licence state that CipherLicenseProvider decides and the trial keepers drive, held once
    /// by Licensing4.LicenseGuard: the state flag (jsq/jsr), the mode that says what a finished
    /// trial does (jsw), the trial length and the days and uses counted so far, and the notices
    /// LicenseNotifier raises (Enable/Disable/Reset).
    /// </summary>
    internal class FeatureSwitch
    {
        private FeatureFlag flag;
        private TrialMode mode;
        private int enabledFeatures;
        private int trialPeriod;
        private int usedDays;
        private int useCount;
        private bool keyVerified;
        private bool trialRunning;

        /// <summary>
        /// Marks a notice as raised.
        /// </summary>
        public void Enable(FeatureFlag feature)
        {
            enabledFeatures |= 1 << (int)feature;
        }

        public void Disable(FeatureFlag feature)
        {
            enabledFeatures &= ~(1 << (int)feature);
        }

        public void Reset(FeatureFlag feature)
        {
            enabledFeatures &= ~(1 << (int)feature);
        }

        /// <summary>
        /// The state flag: ExpirationDate when a key verified, Restricted when the trial is over.
        /// </summary>
        public FeatureFlag jsq()
        {
            return flag;
        }

        public void jsr(FeatureFlag value)
        {
            flag = value;
        }

        /// <summary>
        /// The Full-mode action on a finished trial: the flag is kept and, being Restricted, makes
        /// the provider refuse every further licence.
        /// </summary>
        public void jsv(FeatureFlag value)
        {
            flag = value;
        }

        /// <summary>
        /// The Basic-mode action on a finished trial: the flag is kept, licences are still granted
        /// and the program runs on in the restricted state.
        /// </summary>
        public void jst(FeatureFlag value)
        {
            flag = value;
        }

        public TrialMode jsw()
        {
            return mode;
        }

        internal void SetMode(TrialMode value)
        {
            mode = value;
        }

        /// <summary>
        /// True when the flag is Restricted in Full mode: the provider grants no licence.
        /// </summary>
        internal bool IsRefused()
        {
            return mode == TrialMode.Full && flag == FeatureFlag.Restricted;
        }

        /// <summary>
        /// The trial length in days.
        /// </summary>
        public int jti()
        {
            return trialPeriod;
        }

        /// <summary>
        /// The trial days used so far (the day keeper's count).
        /// </summary>
        public int jtk()
        {
            return usedDays;
        }

        public void jtl(int days)
        {
            usedDays = days;
        }

        /// <summary>
        /// The uses counted so far (the use keeper's count).
        /// </summary>
        public void jub(int count)
        {
            useCount = count;
        }

        /// <summary>
        /// Sets the trial length in days.
        /// </summary>
        public void jvf(int days)
        {
            trialPeriod = days;
        }

        /// <summary>
        /// Records whether a stored or given key verified.
        /// </summary>
        public void jvb(bool value)
        {
            keyVerified = value;
        }

        /// <summary>
        /// Records whether the trial keepers are running.
        /// </summary>
        public void jvd(bool value)
        {
            trialRunning = value;
        }
    }
}
