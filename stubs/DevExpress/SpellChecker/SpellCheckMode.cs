// Stand-in for DevExpress.XtraSpellChecker.SpellCheckMode: when the checker checks (as you type: the editor underlines misspelt words).
namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode
    {
        OnDemand,
        AsYouType
    }
}
