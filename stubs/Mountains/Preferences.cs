// Stand-in for the preferences of the Mountains type library (mountainsLib): the user interface
// language, kept and not acted on. Only what MMapControl calls.
namespace mountainsLib
{
    public enum Language
    {
        mLanguageEnglish
    }

    public interface IPreferencesLanguage
    {
        Language CurrentLanguage { get; set; }
    }

    public interface IPreferences
    {
        IPreferencesLanguage Language { get; }
    }

    class Preferences : IPreferences, IPreferencesLanguage
    {
        public IPreferencesLanguage Language { get { return this; } }

        public Language CurrentLanguage { get; set; }
    }
}
