/*
 * Wraps protobuf-net serialization of values to and from byte arrays through in-memory streams.
 * The static constructor registers three DTO types with the default runtime model and compiles it
 * before any method runs, because the CLR runs a static constructor once before the first member
 * access. Serialize and Deserialize let exceptions propagate. The DeserializeTryParse overloads
 * catch every exception and report failure through their return value and a fallback out value.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using JaltaRen.SharedTypes.Enums;
using ProtoBuf.Meta;
using Serializer = ProtoBuf.Serializer;

namespace JaltaRen.SharedTypes.Helper
{
    [ExcludeFromCodeCoverage]
    public static class SerializationHelper
    {
        private static bool _isInitialized;
        private static readonly object _syncRoot;
        static SerializationHelper()
        {
            _isInitialized = false;
            _syncRoot = new object();
            if (_isInitialized)
                return;
            lock (_syncRoot)
            {
                if (_isInitialized)
                    return;

                Initialize();
                _isInitialized = true;
            }
        }
        /// <summary>
        /// Add with true applies protobuf-net's default attribute-based mapping to each type, and
        /// CompileInPlace then builds the serializers up front so the first call does not pay that
        /// cost.
        /// </summary>
        private static void Initialize()
        {
            // only do these ONCE
            RuntimeTypeModel.Default.Add(typeof(DTO.CommandResult), true);
            RuntimeTypeModel.Default.Add(typeof(DTO.EquipmentStatus), true);
            RuntimeTypeModel.Default.Add(typeof(DTO.RepositioningPointerParams), true);

            RuntimeTypeModel.Default.CompileInPlace();
        }
        public static byte[] Serialize<T>(T input)
        {
            byte[] retVal = null;
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize<T>(stream, input);
                retVal = stream.ToArray();
            }
            return retVal;
        }
        /// <summary>
        /// A null input throws from the MemoryStream constructor; unlike DeserializeTryParse, no
        /// exception is caught here.
        /// </summary>
        public static T Deserialize<T>(byte[] input)
        {
            T retVal = default(T);
            using (var stream = new MemoryStream(input))
            {
                retVal = Serializer.Deserialize<T>(stream);
            }
            return retVal;
        }
        /// <summary>
        /// Any failure, including null or malformed input, returns false with a null dictionary, so
        /// callers must check the result before using the out value.
        /// </summary>
        public static bool DeserializeTryParse(byte[] input, out Dictionary<decimal, bool> parametersDict)
        {
            try
            {
                using (var stream = new MemoryStream(input))
                {
                    parametersDict = Serializer.Deserialize<Dictionary<decimal, bool>>(stream);
                }
                return true;
            }
            catch (System.Exception)
            {
                parametersDict = null;
                return false;
            }
        }
        public static bool DeserializeTryParse(byte[] input, out Dictionary<decimal, TypesBioEnum> parametersDict)
        {
            try
            {
                using (var stream = new MemoryStream(input))
                {
                    parametersDict = Serializer.Deserialize<Dictionary<decimal, TypesBioEnum>>(stream);
                }
                return true;
            }
            catch (System.Exception)
            {
                parametersDict = null;
                return false;
            }
        }
        /// <summary>
        /// Same pattern for a list: on any exception the list is null and the result is false.
        /// </summary>
        public static bool DeserializeTryParse(byte[] input, out List<TypesBioEnum> parametersDict)
        {
            try
            {
                using (var stream = new MemoryStream(input))
                {
                    parametersDict = Serializer.Deserialize<List<TypesBioEnum>>(stream);
                }
                return true;
            }
            catch (System.Exception)
            {
                parametersDict = null;
                return false;
            }
        }
        /// <summary>
        /// On failure the out value is AllBiometrics, so only the return value tells a real
        /// AllBiometrics apart from a failed parse.
        /// </summary>
        public static bool DeserializeTryParse(byte[] input, out TypesBioEnum parameters)
        {
            try
            {
                using (var stream = new MemoryStream(input))
                {
                    parameters = Serializer.Deserialize<TypesBioEnum>(stream);
                }
                return true;
            }
            catch (System.Exception)
            {
                parameters = TypesBioEnum.AllBiometrics;
                return false;
            }
        }
    }
}
