/*
 * Turns delimited or fixed-width text into a list of objects of a caller-chosen type, using
 * reflection. The constructor fixes the layout, the separator, an optional header prefix and a map
 * of field parameters. Each ConvertToObjectList overload splits the text into lines and drops
 * blank and header lines. It then hands each remaining line, with its 1-based position among those
 * kept lines, to ConvertStringToObject. That method fills every public property whose name appears
 * in the map. A line that throws is left out of the result, and its message is recorded under its
 * line number.
 */
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace JaltaRen.SharedTypes.ImportProcess
{
    /// <summary>
    /// Instances keep no state per call, so one configured instance can convert any number of
    /// inputs in turn.
    /// </summary>
    public class ProcessData
    {
        /// <summary>
        /// In SeparatedBy mode each key is the 1-based column number read from the split line. In
        /// the other mode only PositionInitial and Length are read, and the key just identifies the
        /// entry. Property names must be unique across values, or SingleOrDefault throws and every
        /// line fails.
        /// </summary>
        private Dictionary<int, FieldParameter> _FieldParameters;
        /// <summary>
        /// Used as a character set when splitting, so '\r' and '\n' each end a line on their own;
        /// "\r\n", "\n" and "\r" endings all work, and the empty pieces this produces are filtered
        /// out.
        /// </summary>
        private const string _CONST_LINE_END = "\r\n";
        private ProcessDataTypeEnum _ProcessDataType;
        /// <summary>
        /// When null or empty, no lines are dropped as headers; otherwise every line starting with
        /// this text is dropped, wherever it appears.
        /// </summary>
        private string _HeaderBeginWith;
        /// <summary>
        /// The initializer is always replaced by the constructor argument.
        /// </summary>
        private char _Separator = ';';

        public ProcessData(ProcessDataTypeEnum processDataType, char separator, string headerBeginWith, Dictionary<int, FieldParameter> fieldParameters)
        {
            _FieldParameters = fieldParameters;
            _ProcessDataType = processDataType;
            _Separator = separator;
            _HeaderBeginWith = headerBeginWith;
        }



        /// <summary>
        /// Builds one T from one line; index becomes the FileLineNumber value. Any conversion
        /// failure propagates to the caller, which records it against the line.
        /// </summary>
        private T ConvertStringToObject<T>(long index, string data, Type type) where T : new()
        {
            T objResult = new T();
            string[] lineData = null;
            if (_ProcessDataType == ProcessDataTypeEnum.SeparatedBy)
            {
                // Splitting happens once per line, before the property loop; in fixed-width mode
                // lineData stays null and is never read.
                lineData = data.Split(_Separator);
            }

            var listProperty = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (var propInfo in listProperty)
            {
                // Matches a property to its map entry by name; an unmapped property yields the
                // default pair, whose null Value skips it below, so it keeps its default.
                var fieldParameter = _FieldParameters.SingleOrDefault(x => x.Value.Name == propInfo.Name);

                if (fieldParameter.Value != null)
                {
                    string str_Property = string.Empty;

                    var Property = typeof(T).GetProperty(propInfo.Name);

                    if (_ProcessDataType == ProcessDataTypeEnum.SeparatedBy)
                    {
                        // A column number past the end of the line leaves str_Property empty. A
                        // string property then gets "", a nullable gets nothing, and a
                        // non-nullable number, bool or date throws and fails the line.
                        // FileLineNumber is never read from the text.
                        if (Property.Name != FieldParameter.CONST_FIELD_NAME_FILE_LINE_NUMBER && fieldParameter.Key <= lineData.Count())
                        {
                            str_Property = lineData[fieldParameter.Key - 1];
                        }
                    }
                    else
                    {
                        // PositionInitial is 0-based: with PositionInitial 3 and Length 5,
                        // "AB-12345XY" gives "12345". A line shorter than PositionInitial + Length
                        // throws in Substring, and a Length of zero or less leaves the value
                        // empty.
                        if (fieldParameter.Value.Length > 0)
                        {
                            str_Property = data.Substring(fieldParameter.Value.PositionInitial, fieldParameter.Value.Length);
                        }
                    }

                    // FileLineNumber is set only when it is mapped and typed Int64; the filtered
                    // line number, not the physical file line, is stored.
                    if (Property.PropertyType.FullName == typeof(Int64).FullName && Property.Name == FieldParameter.CONST_FIELD_NAME_FILE_LINE_NUMBER)
                    {
                        Property.SetValue(objResult, index, null);
                    }
                    else if (Property.PropertyType.FullName == typeof(string).FullName)
                    {
                        // Only strings are trimmed here; numeric conversions receive the raw text,
                        // and property types not listed below (enums, double, and so on) are left
                        // at their defaults.
                        Property.SetValue(objResult, Convert.ToString(str_Property).Trim(), null);
                    }

                    else if (Property.PropertyType.FullName == typeof(short).FullName)
                    {
                        Property.SetValue(objResult, Convert.ToInt16(str_Property), null);
                    }
                    else if (Property.PropertyType.FullName == typeof(int).FullName)
                    {
                        Property.SetValue(objResult, Convert.ToInt32(str_Property), null);
                    }
                    else if (Property.PropertyType.FullName == typeof(long).FullName)
                    {
                        Property.SetValue(objResult, Convert.ToInt64(str_Property), null);
                    }
                    else if (Property.PropertyType.FullName == typeof(decimal).FullName)
                    {
                        // Convert.ToDecimal(string) parses with the current culture, so the
                        // decimal separator in the file must match it.
                        Property.SetValue(objResult, Convert.ToDecimal(str_Property), null);
                    }
                    else if (Property.PropertyType.FullName == typeof(bool).FullName)
                    {
                        // Convert.ToBoolean accepts "True"/"False" in any case; "1", "0" or empty
                        // text throws.
                        Property.SetValue(objResult, Convert.ToBoolean(str_Property), null);
                    }
                    else if (Property.PropertyType.FullName == typeof(bool?).FullName)
                    {
                        // Blank or whitespace-only text leaves a nullable property null instead of
                        // throwing; every nullable branch below follows this rule.
                        if (!string.IsNullOrEmpty(str_Property.Trim()))
                        {
                            Property.SetValue(objResult, Convert.ToBoolean(str_Property), null);
                        }
                    }
                    else if (Property.PropertyType.FullName == typeof(short?).FullName)
                    {
                        if (!string.IsNullOrEmpty(str_Property.Trim()))
                        {
                            Property.SetValue(objResult, Convert.ToInt16(str_Property), null);
                        }
                    }
                    else if (Property.PropertyType.FullName == typeof(int?).FullName)
                    {
                        if (!string.IsNullOrEmpty(str_Property.Trim()))
                        {
                            Property.SetValue(objResult, Convert.ToInt32(str_Property), null);
                        }
                    }
                    else if (Property.PropertyType.FullName == typeof(DateTime).FullName)
                    {
                        // The text is not trimmed, so it must match Format exactly, padding
                        // included; Format comes from the field's map entry and the invariant
                        // culture is used.
                        Property.SetValue(objResult, DateTime.ParseExact(str_Property, fieldParameter.Value.Format, System.Globalization.CultureInfo.InvariantCulture), null);
                    }
                    else if (Property.PropertyType.FullName == typeof(DateTime?).FullName)
                    {
                        if (!string.IsNullOrEmpty(str_Property.Trim()))
                        {
                            Property.SetValue(objResult, DateTime.ParseExact(str_Property, fieldParameter.Value.Format, System.Globalization.CultureInfo.InvariantCulture), null);
                        }
                    }
                    else if (Property.PropertyType.FullName == typeof(long?).FullName)
                    {
                        if (!string.IsNullOrEmpty(str_Property.Trim()))
                        {
                            Property.SetValue(objResult, Convert.ToInt64(str_Property), null);
                        }
                    }
                    else if (Property.PropertyType.FullName == typeof(decimal?).FullName)
                    {
                        if (!string.IsNullOrEmpty(str_Property.Trim()))
                        {
                            Property.SetValue(objResult, Convert.ToDecimal(str_Property), null);
                        }
                    }
                }
            }
            return objResult;
        }


        /// <summary>
        /// Returns only the lines that converted. errorLineMsgList is always a new dictionary and
        /// lists each failed line number with its exception message, so result positions and line
        /// numbers diverge after the first failure.
        /// </summary>
        public List<T> ConvertToObjectList<T>(StringBuilder data, out Dictionary<long, string> errorLineMsgList) where T : new()
        {
            var result = new List<T>();

            var type = typeof(T);
            errorLineMsgList = new Dictionary<long, string>();

            if (data != null && data.Length > 0)
            {
                var dataFile = data.ToString().Split(_CONST_LINE_END.ToCharArray())
                    .Select(x => _ProcessDataType == ProcessDataTypeEnum.SeparatedBy ? x.Trim() : x)
                    .Where(x => !string.IsNullOrWhiteSpace(x) && (string.IsNullOrEmpty(_HeaderBeginWith) || !x.StartsWith(_HeaderBeginWith))).ToArray();

                for (int i = 0; i < dataFile.Count(); i++)
                {
                    try
                    {
                        var objectType = ConvertStringToObject<T>(i+1, dataFile[i] , type);
                        result.Add(objectType);
                    }
                    catch (Exception ex)
                    {
                        // Keys cannot repeat, because each iteration uses a new i.
                        errorLineMsgList.Add(i+1, ex.Message);

                    }

                }
            }



            return result;
        }


        /// <summary>
        /// Same steps as the StringBuilder overload, for a plain string; null or empty input gives
        /// an empty list and no errors.
        /// </summary>
        public List<T> ConvertToObjectList<T>(string data, out Dictionary<long, string> errorLineMsgList) where T : new()
        {
            var result = new List<T>();

            var type = typeof(T);
            errorLineMsgList = new Dictionary<long, string>();

            if (!string.IsNullOrEmpty(data))
            {
                var dataFile = data.ToString().Split(_CONST_LINE_END.ToCharArray())
                    .Select(x => _ProcessDataType == ProcessDataTypeEnum.SeparatedBy ? x.Trim() : x)
                    .Where(x => !string.IsNullOrWhiteSpace(x) && (string.IsNullOrEmpty(_HeaderBeginWith) || !x.StartsWith(_HeaderBeginWith))).ToArray();

                for (int i = 0; i < dataFile.Count(); i++)
                {
                    try
                    {
                        var objectType = ConvertStringToObject<T>(i+1, dataFile[i], type);
                        result.Add(objectType);
                    }
                    catch (Exception ex)
                    {
                        errorLineMsgList.Add(i + 1, ex.Message);

                    }

                }
            }



            return result;
        }
    }
}
