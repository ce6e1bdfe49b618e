// Stand-in for DevExpress.XtraSpellChecker.SpellCheckMode: when the checker checks (as-you-type is not drawn here).
namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode
    {
        OnDemand,
        AsYouType
    }
}
