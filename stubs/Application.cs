// Stand-in for the Unity engine: the system language, taken from the process's UI culture.
using System.Globalization;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese,
        English,
        Japanese,
        Unknown,
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ja": return SystemLanguage.Japanese;
                    case "en": return SystemLanguage.English;
                    case "zh": return SystemLanguage.Chinese;
                    // Other languages give Unknown here, though Unity names many more.
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }
}
