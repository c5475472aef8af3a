/*
 * Reports whether Unity's system language is Japanese; any other language gives false.
 */
using UnityEngine;

namespace naichilab
{
    public static class LanguageDetecter
    {
        public static bool IsJapanese
        {
            get { return Application.systemLanguage == SystemLanguage.Japanese; }
        }
    }
}
