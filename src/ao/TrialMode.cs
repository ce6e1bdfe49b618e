namespace ao
{
    /// <summary>
    /// What a trial keeper does with the licence state when the trial is over: Basic keeps the
    /// program running with the state restricted (FeatureSwitch.jst), Full refuses every further
    /// licence request (FeatureSwitch.jsv).
    /// </summary>
    internal enum TrialMode
    {
        Basic,
        Full
    }
}
