namespace o
{
    /// <summary>
    /// The licence state the provider keeps in <see cref="be.FeatureSwitch"/>: ExpirationDate
    /// for a key that verified, Restricted once a trial keeper found the trial over; Messaging and
    /// KeyActivation are the notices LicenseNotifier raises. None is the state before either.
    /// </summary>
    internal enum FeatureFlag
    {
        None,
        ExpirationDate,
        Messaging,
        KeyActivation,
        Restricted
    }
}
