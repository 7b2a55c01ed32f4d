/*
 * Maps enum members to display text from the shared resource strings, looked up in the current
 * culture, and maps such text back to members. Every lookup goes through GetLocalizedName, so the
 * list and parse helpers match its key format and fallback. Non-enum type arguments yield empty
 * text, an empty dictionary or default(T).
 */
using JaltaRen.SharedTypes.App_Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace JaltaRen.SharedTypes.Helper
{
    public static class EnumResourceHelper
    {
        #region Public Methods

        public static string GetLocalizedName<T>(T value)
        {
            string localizedText = string.Empty;

            Type type = typeof(T);
            if (type.IsEnum)
            {
                // The key is the enum type name, an underscore and the member text, e.g. enum Mode
                // value Auto gives "Mode_Auto"; an undefined value such as 5 gives "Mode_5".
                var propertyName = string.Format("{0}_{1}", type.Name, value);
                localizedText = JaltaRenSharedTypesStrings.ResourceManager.GetString(propertyName, CultureInfo.CurrentCulture);

                // A missing or empty resource falls back to the member name, so callers always get
                // some text for an enum.
                if (string.IsNullOrEmpty(localizedText))
                {
                    localizedText = value.ToString();
                }
            }            

            return localizedText;
        }

        public static Dictionary<T, string> GetLocalizedNames<T>()
        {
            Dictionary<T, string> names= new Dictionary<T, string>();

            Type type = typeof(T);
            if (type.IsEnum)
            {
                foreach (T value in Enum.GetValues(type))
                {
                    names.Add(value, GetLocalizedName<T>(value));
                }
            }

            return names;
        }

        public static T ParseLocalizedName<T>(string name)
        {
            T value = default(T);
            Type type = typeof(T);
            if (type.IsEnum)
            {
                foreach (T item in Enum.GetValues(type))
                {
                    // Exact, case-sensitive comparison against the current-culture text; the first
                    // matching member wins, and no match returns default(T), the enum's zero
                    // value.
                    if (name == GetLocalizedName<T>(item))
                    {
                        value = item;
                        break;
                    }
                }
            }

            return value;
        }

        #endregion

    }
}
