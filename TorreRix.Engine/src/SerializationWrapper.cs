/*
 * Carries an object across serialization as its JSON, either as a plain string or as
 * GZip-compressed bytes, together with the RuntimeTypeHandle of its runtime type. Create and
 * CreateForEnumerable pick each object's runtime type and hand it to CreateWrapper, which
 * serializes the object with the engine's default JSON settings. GetObject resolves the type from
 * the handle and deserializes with the same settings. Failures are logged and turn into null
 * results instead of exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using TorreRix.Engine.Tools;
using static TorreRix.Engine.WorkflowEngine;

namespace TorreRix.Engine
{
    /// <summary>
    /// Used to preserve the type (and possibly compress the object) across the Serialization/Deserialization boundary.
    /// </summary>
    public sealed partial class SerializationWrapper
    {
        public SerializationWrapper(Type type, string json)
        {
            this.TargetType = type;
            Data = json;
        }

        public SerializationWrapper(Type type, byte[] compressedJson)
        {
            this.TargetType = type;
            CompressedData = compressedJson;
        }

        /// <summary>
        /// TargetType is computed from TypeHandle and is ignored by both serializers, so the handle
        /// is the only persisted form of the type.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        internal Type TargetType { get => ReflectionExtensions.ResolveRuntimeType(TypeHandle); set => TypeHandle = ReflectionExtensions.GetTypeHandle(value); }
        public RuntimeTypeHandle TypeHandle { get; set; }
        public string Data { get; set; }
        public byte[] CompressedData { get; set; }

        public static List<T> GetList<T>(List<SerializationWrapper> instance) where T : class
        {
            if (instance == null)
            {
                return null;
            }

            List<T> outInstance = new List<T>();
            foreach (SerializationWrapper sw in instance)
            {
                // A null wrapper becomes a null entry, so the result has the same count and order
                // as the input.
                outInstance.Add(sw?.GetObject<T>());
            }

            return outInstance;
        }

        public static List<SerializationWrapper> CreateForEnumerable(IEnumerable instance, bool compress)
        {
            if (instance == null)
            {
                return null;
            }

            List<SerializationWrapper> outInstance = new List<SerializationWrapper>();
            foreach (object obj in instance)
            {
                // Each element is wrapped with its own runtime type, so a mixed collection
                // restores every item as its original type.
                outInstance.Add(CreateWrapper(obj, compress, ReflectionExtensions.GetRuntimeType<object>(obj)));
            }

            return outInstance;
        }

        public static SerializationWrapper Create(object obj, bool compress)
        {
            return obj == null ? null : CreateWrapper(obj, compress, ReflectionExtensions.GetRuntimeType<object>(obj));
        }

        internal static SerializationWrapper CreateWrapper(object obj, bool compress, Type type)
        {
            if (obj == null)
            {
                return null;
            }

            string data;

            try
            {
                data = JsonTools.Serialize(obj, GetDefaultJsonSettings());
            }
            catch (OutOfMemoryException ex)
            {
                // An out-of-memory failure calls ReduceMemoryUsage before logging, and then
                // returns null like any other serialization failure.
                MiscTools.ReduceMemoryUsage();
                WorkflowEngine.PlatformSpecific.LogError(null, string.Format(CultureInfo.InvariantCulture, "SerializationWrapper.Create", type.FullName), ex);
                return null;
            }
            catch (Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogError(null, string.Format(CultureInfo.InvariantCulture, "SerializationWrapper.Create", type.FullName), ex);
                return null;
            }

            if (compress)
            {
                try
                {
                    // A compressed wrapper leaves Data null, and GetObject then reads only
                    // CompressedData.
                    return new SerializationWrapper
                    {
                        TypeHandle = type.TypeHandle,
                        CompressedData = Compression.CompressGZip(data)
                    };
                }
                catch (Exception ex)
                {
                    // If compression throws, the error is logged and execution falls through to
                    // the uncompressed wrapper below, so the object is still returned.
                    WorkflowEngine.PlatformSpecific.LogError(null, string.Format(CultureInfo.InvariantCulture, "SerializationWrapper.Create2", type.FullName, data), ex);
                }
            }

            return new SerializationWrapper
            {
                TypeHandle = type.TypeHandle,
                Data = data
            };
        }

        public object GetObject()
        {
            Type type = null;
            string deserialize = "GetObject";
            try
            {
                // Note: Needs to be first since line can throw if not found [If not first, then we might log wrong exception data].
                type = this.TargetType;
                // A handle that resolves to no type yields null before any data is read.
                if (type == null)
                {
                    return null;
                }

                // Non-empty compressed bytes take priority. A wrapper holding both fields is
                // decompressed and its Data is ignored. Otherwise Data is deserialized as it is.
                deserialize = CompressedData.IsCollectionNullOrEmpty() == false ? Compression.DecompressGZip(CompressedData) : Data;
                return JsonTools.Deserialize(type, deserialize, GetDefaultJsonSettings());
            }
            catch (OutOfMemoryException ex)
            {
                MiscTools.ReduceMemoryUsage();
                WorkflowEngine.PlatformSpecific.LogError(null, string.Format(CultureInfo.InvariantCulture, "SerializationWrapper.GetObject", type == null ? "-" : type.FullName, deserialize), ex);
                return null;
            }
            catch (Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogError(null, string.Format(CultureInfo.InvariantCulture, "SerializationWrapper.GetObject", type == null ? "-" : type.FullName, deserialize), ex);
                return null;
            }
        }

        public T GetObject<T>() where T : class
        {
            // The as cast yields null instead of throwing when the stored type is not a T.
            return GetObject() as T;
        }
    }
}
