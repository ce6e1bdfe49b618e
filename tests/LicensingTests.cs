using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Cryptography;
using be;
using Licensing;
using Licensing3;
using Licensing4;
using Licensing6;
using Microsoft.Win32;
using o;
using Xunit;

namespace Polenter.Cytenia.Tests
{
    /// <summary>
    /// Each test starts the licence decision afresh on a clean trial state, kept where the day
    /// keeper keeps it, and puts the state found there back afterwards.
    /// </summary>
    [Collection("Licensing")]
    public class LicensingTests : IDisposable
    {
        // Where the date, day and use keepers keep the trial state: registry key and value name.
        private static readonly int[,] StatePlaces = { { 8700, 8704 }, { 8708, 8712 }, { 8716, 8720 } };
        private readonly object[] savedStates = new object[StatePlaces.GetLength(0)];

        public LicensingTests()
        {
            for (int i = 0; i < savedStates.Length; i++)
            {
                using (RegistryKey key = OpenStateKey(i))
                {
                    savedStates[i] = key.GetValue(StateValue(i));
                    key.DeleteValue(StateValue(i), false);
                }
            }
            StartAfresh();
        }

        public void Dispose()
        {
            for (int i = savedStates.Length - 1; i >= 0; i--)
            {
                using (RegistryKey key = OpenStateKey(i))
                {
                    key.DeleteValue(StateValue(i), false);
                    if (savedStates[i] != null)
                    {
                        key.SetValue(StateValue(i), savedStates[i]);
                    }
                }
            }
            StartAfresh();
        }

        [Fact]
        public void FirstCheckOnCleanStateRunsInTheTrial()
        {
            LicenseBase license = LicenseBase.GetInstance();

            Assert.True(license.IsInTrial());
            Assert.False(license.IsActivated());
            Assert.True(license.IsUsable());
            Assert.Equal(license.GetTrialPeriod(), license.GetDaysRemaining());
            // The date keeper recorded this run.
            using (RegistryKey key = OpenStateKey(0))
            {
                Assert.NotNull(key.GetValue(StateValue(0)));
            }
        }

        [Fact]
        public void KeyFileThatIsNotAValidKeyIsRefusedAndTheTrialGoesOn()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[300]);
            bool activated = true;
            try
            {
                RunClosingMessageBoxes(() => activated = LicenseBase.GetInstance().ActivateLicense(path));
            }
            finally
            {
                File.Delete(path);
            }

            Assert.False(activated);
            Assert.NotEqual(FeatureFlag.ExpirationDate, LicenseGuard.GetInstance().jsq());
            Assert.True(LicenseBase.GetInstance().IsInTrial());
        }

        [Fact]
        public void PastTheTrialEndTheDayKeeperRestricts()
        {
            LicenseBase license = LicenseBase.GetInstance();
            Type keeperType = typeof(CipherLicenseProvider).GetNestedType("Pipeline", BindingFlags.NonPublic);
            object keeper = keeperType.GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            CipherLicenseProvider.LicenseData state = (CipherLicenseProvider.LicenseData)keeperType.GetField("state", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keeper);

            // The day last counted, moved back by the whole trial: the keeper's next check counts
            // those days.
            state.ExpiryDate = state.ExpiryDate.AddDays(-license.GetTrialPeriod());
            keeperType.GetMethod("CheckTrial", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(keeper, new object[] { null });

            Assert.Equal(FeatureFlag.Restricted, LicenseGuard.GetInstance().jsq());
            Assert.True(license.IsExpired());
            Assert.False(license.IsUsable());
            // Basic mode: the program runs on restricted, so a licence is still granted.
            Assert.True(LicenseManager.IsValid(typeof(ProductLicenseProvider)));
        }

        private static RegistryKey OpenStateKey(int place)
        {
            string name = CipherLicenseProvider.LicenseStrings.LookupKey01 + CipherLicenseProvider.ifw + ResourceDecryptor.hzf(StatePlaces[place, 0]);
            return Registry.CurrentUser.OpenSubKey(name, true) ?? Registry.CurrentUser.CreateSubKey(name);
        }

        private static string StateValue(int place)
        {
            return ResourceDecryptor.hzf(StatePlaces[place, 1]);
        }

        private static void StartAfresh()
        {
            LicenseGuard.IsInitialized = false;
            LicenseGuard.SetInstance(new FeatureSwitch());
        }

        /// <summary>
        /// Runs the action on its own thread and closes the message boxes it shows.
        /// </summary>
        private static void RunClosingMessageBoxes(Action action)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            while (!thread.Join(100))
            {
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                {
                    form.BeginInvoke(new Action(form.Close));
                }
            }
            if (error != null)
            {
                throw new InvalidOperationException(error.Message, error);
            }
        }
    }

    /// <summary>
    /// The licence state is one per process, so these tests run apart from the others.
    /// </summary>
    [CollectionDefinition("Licensing", DisableParallelization = true)]
    public class LicensingCollection
    {
    }
}
