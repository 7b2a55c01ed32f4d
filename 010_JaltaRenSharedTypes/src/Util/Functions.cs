/*
 * Static helpers used across the program, with no shared state between methods. They cover Base64
 * conversion of text and byte arrays, and a fixed table of access-validation statuses mapped to
 * flags. Other helpers look up localized resource strings, find the executable's folder and fill
 * placeholders in a URL. There are regex checks of plate formats, a protocol-type test, and
 * removal of accents and symbols. Crip and Decrypt reverse each other by shifting character codes
 * through Asc and Chr, which convert between characters and codes with the system default
 * encoding.
 */
using JaltaRen.SharedTypes.App_Resources;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace JaltaRen.SharedTypes.Util
{
    public static class Functions
    {
        /// <summary>
        /// Encodes the UTF-8 bytes of the text; for example "abc" gives "YWJj". Null or empty input
        /// gives an empty string, and any failure is rethrown as a plain Exception whose message is
        /// the prefix directly followed by the original message.
        /// </summary>
        public static string Base64Encode(string data)
        {
            try
            {
                if (string.IsNullOrEmpty(data))
                {
                    return string.Empty;
                }
                else
                {
                    var toEncodeAsBytes = System.Text.Encoding.UTF8.GetBytes(data);
                    return System.Convert.ToBase64String(toEncodeAsBytes);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64Encode" + ex.Message);
            }
        }
        /// <summary>
        /// Null or empty arrays give an empty string instead of throwing.
        /// </summary>
        public static string ConvertVarBinaryToBase64Str(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return string.Empty;
            }
            else
            {
                return System.Convert.ToBase64String(data,0,data.Length);
            }

        }
        /// <summary>
        /// Null or empty input gives null, not an empty array; text that is not valid Base64 throws
        /// FormatException unwrapped.
        /// </summary>
        public static byte[] ConvertBase64StrToVarBynary(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }
            else
            {
                return Convert.FromBase64String(data);
            }
        }
        /// <summary>
        /// Inverse of Base64Encode: "YWJj" gives "abc". Null or empty gives an empty string, and
        /// invalid Base64 is rethrown as a plain Exception with the prefixed message.
        /// </summary>
        public static string Base64Decode(string data)
        {

            try
            {
                if (string.IsNullOrEmpty(data))
                {
                    return string.Empty;
                }
                else
                {
                    var encodedDataAsBytes = System.Convert.FromBase64String(data);
                    return System.Text.Encoding.UTF8.GetString(encodedDataAsBytes);

                }
            }
            catch (Exception ex)
            {

                throw new Exception("Error in base64Decode" + ex.Message);
            }

        }
        /// <summary>
        /// Builds a new dictionary on every call, so a caller may change its copy without affecting
        /// others; a status missing from the table throws KeyNotFoundException on indexer lookup.
        /// </summary>
        public static Dictionary<AccessValidationStatusTypeEnum, bool> CreateAccessValidationDictionary()
        {
            return new Dictionary<AccessValidationStatusTypeEnum, bool>
                    {
        { AccessValidationStatusTypeEnum.GroupNotExists, false },
        { AccessValidationStatusTypeEnum.AccessGranted, true },
        { AccessValidationStatusTypeEnum.OutOfTimeSlot, true },
        { AccessValidationStatusTypeEnum.ExceededCapAccessTimeSlot, true },
        { AccessValidationStatusTypeEnum.AccessQuantityExceeded, true },
        { AccessValidationStatusTypeEnum.CredentialBlocked, true },
        { AccessValidationStatusTypeEnum.ReentryNotAllowed, true },
        { AccessValidationStatusTypeEnum.AccessNotCompleted, false },
        { AccessValidationStatusTypeEnum.CredentialNotExists, true },
        { AccessValidationStatusTypeEnum.AccessCompleted, false },
        { AccessValidationStatusTypeEnum.ConcurrentAccessNotAllowed, true },
        { AccessValidationStatusTypeEnum.AccessFinishedInBatch, false },
        { AccessValidationStatusTypeEnum.CredentialExpired, true },
        { AccessValidationStatusTypeEnum.AreaNotExists, false },
        { AccessValidationStatusTypeEnum.AreaBlocked, true },
        { AccessValidationStatusTypeEnum.AreaCapacityExceeded, true },
        { AccessValidationStatusTypeEnum.AccessControlRuleNotExists, true },
        { AccessValidationStatusTypeEnum.EntityReentryCompleted, true },
        { AccessValidationStatusTypeEnum.ShiftNotRegistered, true },
        { AccessValidationStatusTypeEnum.AccessCompletedByAuthorization, false },
        { AccessValidationStatusTypeEnum.BlockedInvalidSequenceAreas, true },
        { AccessValidationStatusTypeEnum.AreaReentryCompleted, true },
        { AccessValidationStatusTypeEnum.FinishedAccessInvalidSeqAreas, false },
        { AccessValidationStatusTypeEnum.MasterAccessCompleted, false },
        { AccessValidationStatusTypeEnum.NotRegisteredWorkingTime, true },
        { AccessValidationStatusTypeEnum.CredentialNotAssociatedToPerson, true },
        { AccessValidationStatusTypeEnum.VisitorValidationFailure, true },
        { AccessValidationStatusTypeEnum.TimeRegistryCompleted, true },
        { AccessValidationStatusTypeEnum.TimeRegisteredInBatch, false },
        { AccessValidationStatusTypeEnum.TimeRegistryGranted, true },
        { AccessValidationStatusTypeEnum.TimeRegistryCompletedByAuthorization, false },
        { AccessValidationStatusTypeEnum.VisitorAttemptToRegisterTime, true },
        { AccessValidationStatusTypeEnum.TimeRegistryRuleNotExists, true },
        { AccessValidationStatusTypeEnum.PreventedAccessBoth, true },
        { AccessValidationStatusTypeEnum.PasswordNotExists, true },
        { AccessValidationStatusTypeEnum.FingerprintNotRegistered, true },
        { AccessValidationStatusTypeEnum.FingerprintDoesntMatch, true },
        { AccessValidationStatusTypeEnum.ModuleFailure, false },
        { AccessValidationStatusTypeEnum.AllowedVehicle, false },
        { AccessValidationStatusTypeEnum.VehicleAllowedInBatch, false },
        { AccessValidationStatusTypeEnum.NotRegisteredVehicle, false },
        { AccessValidationStatusTypeEnum.FinishedVehicle, false },
        { AccessValidationStatusTypeEnum.NotFinishedVehicle, false },
        { AccessValidationStatusTypeEnum.TokenInvalidPassword, false },
        { AccessValidationStatusTypeEnum.TokenPasswordAlreadyUsed, false },
        { AccessValidationStatusTypeEnum.BlockedToken, false },
        { AccessValidationStatusTypeEnum.AccessDependsOnToken, false },
        { AccessValidationStatusTypeEnum.ValidationErrorOfToken, false },
        { AccessValidationStatusTypeEnum.TimeRangeNotAllowed, true },
        { AccessValidationStatusTypeEnum.VisitBlocked, true },
        { AccessValidationStatusTypeEnum.ExceedQtAccessPersonGroup, true },
        { AccessValidationStatusTypeEnum.BlockedByDayoff, true },
        { AccessValidationStatusTypeEnum.OrigCredentialNotAllowed,true },
        { AccessValidationStatusTypeEnum.PersonBlockAttemptOrigProvisory, true },
        { AccessValidationStatusTypeEnum.UseEquipmentWithSafe, true },
        { AccessValidationStatusTypeEnum.AccessNotFinishedInBatch, false },
        { AccessValidationStatusTypeEnum.InvalidPassword, true },
        { AccessValidationStatusTypeEnum.TimeRegistryGrantedByAuthorization, false },
        { AccessValidationStatusTypeEnum.AccessGrantedByAuthorization, false },
        { AccessValidationStatusTypeEnum.AreaReentryGranted, false },
        { AccessValidationStatusTypeEnum.EntityReentryGranted, false },
        { AccessValidationStatusTypeEnum.InvalidPasswordInBatch, false },
        { AccessValidationStatusTypeEnum.BlockedByMultipleSituation, true },
        { AccessValidationStatusTypeEnum.AuthorizerNotAssociatedToPerson, true },
        { AccessValidationStatusTypeEnum.AccessCompletedByAuthorizer, false },
        { AccessValidationStatusTypeEnum.AccessGrantedByAuthorizer, true },
        { AccessValidationStatusTypeEnum.EquipmentNotSupportsAuthorizer, true },
        { AccessValidationStatusTypeEnum.AuthorizerNotFound, true },
        { AccessValidationStatusTypeEnum.InvalidFunction, true },
        { AccessValidationStatusTypeEnum.AccessDeniedBySotition, true },
        { AccessValidationStatusTypeEnum.AccessGrantedBySotition, true },
        { AccessValidationStatusTypeEnum.BlockedByPrecedenceRestriction, true}
            };
        }

                /// <summary>
                /// Looks up the resource key "TypeName_ValueName"; an enum Foo with value Bar gives
                /// "Foo_Bar". A null culture means the current culture, and a missing entry falls
                /// back to the value's name, so the result is never null.
                /// </summary>
                public static string GetEnumLocalizedDescription(this Enum enumerator, System.Globalization.CultureInfo cultureInfo = null)
                {
                    if (cultureInfo == null)
                    {
                        cultureInfo = System.Globalization.CultureInfo.CurrentCulture;
                    }

                    Type type = enumerator.GetType();
                    string lookupKey = string.Format("{0}_{1}", type.Name, enumerator.ToString());
                    string localizedDescription = null;
    
                   localizedDescription = JaltaRenSharedTypesStrings.ResourceManager.GetString(lookupKey ,cultureInfo);
    
                    if (localizedDescription == null)
                    {
                        localizedDescription = enumerator.ToString();
                    }
                    return localizedDescription;
                }

        /// <summary>
        /// Removes the file version's InternalName from the upper-cased executable path. For
        /// example "C:\Apps\Tool.exe" with InternalName "Tool.exe" gives "C:\APPS\". The result is
        /// always upper case, and every occurrence of the name is removed.
        /// </summary>
        public static string ExePath()
        {
            string AppName = FileVersionInfo.GetVersionInfo(Application.ExecutablePath).InternalName;
            return Application.ExecutablePath.ToUpper().Replace((AppName.ToUpper()), "");
        }

        /// <summary>
        /// Codes below 0x80 are returned as they are. Higher codes are re-encoded with the default
        /// encoding: one byte gives that byte, two bytes give the first shifted left 16 bits ORed
        /// with the second. Null or empty text throws ArgumentException.
        /// </summary>
        public static Int32 Asc(String text)
        {
            if (String.IsNullOrEmpty(text)) throw new ArgumentException();
            Int32 value = text[0];
            if (value >= 0x80)
            {
                Byte[] bytes = new Byte[2];
                if (Encoding.Default.GetBytes(text.ToCharArray(), 0, 1, bytes, 0) == 1) value = bytes[0];
                else value = bytes[0] << 16 | bytes[1];
            }
            return value;
        }
        /// <summary>
        /// Only the first byte BitConverter produces is decoded with the default encoding (the
        /// low-order byte on little-endian hosts), so codes above 255 lose their upper bytes.
        /// </summary>
        public static string Chr(int src)
        {
            byte[] buffer = BitConverter.GetBytes(src);
            char[] chars = System.Text.Encoding.Default.GetChars(buffer, 0, 1);
            return chars[0].ToString();
        }
        /// <summary>
        /// Shifts each character's code in groups of eight by -1, +2, -3, +2, -1, -1, -3, +2, then
        /// starts the next group. For example "abc" becomes "`d`". The output has one character per
        /// input character, and null input throws on Length.
        /// </summary>
        public static string Crip(string passwordStr)
        {

            string functionReturnValue = null;

            int a = 0;
            int lenP = 0;



            lenP = passwordStr.Length;

            functionReturnValue = string.Empty;


            // Each pass of the loop handles one group of up to eight characters; the inner a++
            // steps, plus the loop's own increment after the eighth, move a to the start of the
            // next group.
            for (a = 0; a < lenP; a++)
            {

                functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) - 1);

                a++;

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) + 2);
                    a++;
                }

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) - 3);
                    a++;
                }

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) + 2);
                    a++;
                }

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) - 1);
                    a++;
                }

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) - 1);
                    a++;
                }

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) - 3);
                    a++;
                }

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) + 2);
                }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Applies the opposite shifts (+1, -2, +3, -2, +1, +1, +3, -2) in the same eight-character
        /// groups, so Decrypt(Crip(s)) returns s for characters whose codes round-trip through Asc
        /// and Chr.
        /// </summary>
        public static string Decrypt(string passwordStr)
        {

            string functionReturnValue = null;

            int a = 0;
            int lenP = 0;

            lenP = passwordStr.Length;

            functionReturnValue = string.Empty;

            for (a = 0; a < lenP; a++)
            {
                functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) + 1);
                a++;

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) - 2);
                    a++;
                }

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) + 3);
                    a++;
                }

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) - 2);
                    a++;
                }

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) + 1);
                    a++;
                }

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) + 1);
                    a++;
                }

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) + 3);
                    a++;
                }

                if ((lenP - a) > 0)
                {
                    functionReturnValue = functionReturnValue + Chr(Asc(passwordStr.Substring(a, 1)) - 2);
                }
            }

            return functionReturnValue;
        }


        /// <summary>
        /// Returns the resource string for the given key in the given culture, or the current
        /// culture when none is given; the ResourceManager yields null for a missing key.
        /// </summary>
        public static string GetLocalizedDescription(this string resourceEntryName, System.Globalization.CultureInfo cultureInfo = null)
        {
            if (cultureInfo == null)
            {
                cultureInfo = System.Globalization.CultureInfo.CurrentCulture;
            }

            return JaltaRenSharedTypesStrings.ResourceManager.GetString(resourceEntryName , cultureInfo);

        }
        


    public static string GetUrlMouted(string url, string user, string password, string ipAddress, int port) {
            return url.Replace("$USER", user).Replace("$PWD", password).Replace("$IP", ipAddress).Replace("$PORT", port.ToString());
        }

        /// <summary>
        /// Accepts exactly three letters then four digits, such as "ABC1234"; null input throws in
        /// IsMatch.
        /// </summary>
        public static bool Valid_OldPlatesBR(string licenseplate)
        {

            Regex regex = new Regex(@"^[a-zA-Z]{3}\d{4}$");
            if (regex.IsMatch(licenseplate))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts three letters, a digit, a letter and two digits, such as "ABC1D23".
        /// </summary>
        public static bool Valid_CustomNewPlatesBR(string licenseplate)
        {

            Regex regex = new Regex(@"^[a-zA-Z]{3}\d{1}[a-zA-Z]{1}\d{2}$");
            if (regex.IsMatch(licenseplate))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Only the first seven characters are checked against the class, since the pattern has no
        /// end anchor; longer strings pass when those seven fit.
        /// </summary>
        public static bool Valid_RandomPlatesBR(string licenseplate)
        {

            Regex regex = new Regex(@"^([A-Z,a-z,0-9,-]){7}");
            if (regex.IsMatch(licenseplate))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts three letters, two digits, a letter and a digit, such as "ABC12D3".
        /// </summary>
        public static bool Valid_NewMotoPlatesBR(string licenseplate)
        {

            Regex regex = new Regex(@"^[a-zA-Z]{3}\d{2}[a-zA-Z]{1}\d{1}$");
            if (regex.IsMatch(licenseplate))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// True only for the four listed protocol types; IsNotREPModel is its exact negation.
        /// </summary>
        public static bool IsREPModel(ProtocolTypeEnum protocolTypeEnum)
        {
            return protocolTypeEnum == ProtocolTypeEnum.PrintPointII
                || protocolTypeEnum == ProtocolTypeEnum.PrintPointIII
                || protocolTypeEnum == ProtocolTypeEnum.Miniprint
                || protocolTypeEnum == ProtocolTypeEnum.REPC;
        }

        public static bool IsNotREPModel(ProtocolTypeEnum protocolTypeEnum)
        {
            return !IsREPModel(protocolTypeEnum);
        }


        /// <summary>
        /// FormD splits accented letters into a base letter plus combining marks, the marks are
        /// dropped, and the regex then removes anything but ASCII letters, digits and spaces. For
        /// example "Ação-1" becomes "Acao-1" and then "Acao1"; null input throws.
        /// </summary>
        public static string RemoveAccentsAndSpecialCharacters(string str)
        {
            string normalizedString = str.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();
            
            foreach (var c in normalizedString)
            {
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(c);
                }
            }

            return Regex.Replace(stringBuilder.ToString(), "[^a-zA-Z0-9 ]", "");
        }
    }

}
