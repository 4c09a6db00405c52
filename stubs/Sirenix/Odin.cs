// Working replacement of Sirenix Odin (written from the callers in src/): its inspector attributes, SerializedScriptableObject and SerializedMonoBehaviour, which also serializes the fields Unity skips (dictionaries, [OdinSerialize]).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using Sirenix.Serialization;
using UnityEngine;

namespace Sirenix.OdinInspector
{
    /// <summary>
    /// In this stub the attribute is an empty marker that draws nothing, unlike Odin, where it
    /// shows a preview of the field's value in the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class PreviewFieldAttribute : Attribute
    {
    }

    // The fields Unity does not serialize (public, [SerializeField] or [OdinSerialize]) live in
    // serializationData, a json object by field name: in a Resources asset,
    //   { "$type": "LandsSettingsSO", "serializationData": { "settings": { "Land1": { ... } } } }
    // and in a prefab component's "fields". They are read before OnAfterDeserialize and written
    // after OnBeforeSerialize, so Instantiate copies them too.
    public abstract class SerializedScriptableObject : ScriptableObject, ISerializationCallbackReceiver
    {
        [SerializeField, HideInInspector]
        SerializationData serializationData = new SerializationData();

        protected virtual void OnAfterDeserialize()
        {
        }

        protected virtual void OnBeforeSerialize()
        {
        }

        void ISerializationCallbackReceiver.OnAfterDeserialize()
        {
            serializationData.Read(this);
            OnAfterDeserialize();
        }

        void ISerializationCallbackReceiver.OnBeforeSerialize()
        {
            OnBeforeSerialize();
            serializationData = SerializationData.Write(this);
        }
    }

    // The same for a behaviour.
    public abstract class SerializedMonoBehaviour : MonoBehaviour, ISerializationCallbackReceiver
    {
        [SerializeField, HideInInspector]
        SerializationData serializationData = new SerializationData();

        /// <summary>
        /// Unlike Odin's SerializedMonoBehaviour, this stub has no overridable OnAfterDeserialize
        /// or OnBeforeSerialize hooks, so subclasses cannot run code around the read or write.
        /// </summary>
        void ISerializationCallbackReceiver.OnAfterDeserialize() => serializationData.Read(this);

        void ISerializationCallbackReceiver.OnBeforeSerialize() => serializationData = SerializationData.Write(this);
    }

    // Holds the json text as it is, whatever its shape.
    [Serializable, JsonConverter(typeof(Converter))]
    sealed class SerializationData
    {
        [SerializeField]
        internal string m_Json;

        internal void Read(object target)
        {
            if (!string.IsNullOrEmpty(m_Json))
                using (JsonDocument doc = JsonDocument.Parse(m_Json))
                    foreach (FieldInfo f in OdinFields(target.GetType()))
                        if (doc.RootElement.TryGetProperty(f.Name, out JsonElement value))
                            f.SetValue(target, value.Deserialize(f.FieldType, Serializer.s_Resources));
        }

        internal static SerializationData Write(object source)
        {
            var values = new Dictionary<string, object>();
            foreach (FieldInfo f in OdinFields(source.GetType()))
                values[f.Name] = f.GetValue(source);
            return new SerializationData { m_Json = JsonSerializer.Serialize(values, Serializer.s_Resources) };
        }

        /// <summary>
        /// Only fields are gathered here, so a property marked [OdinSerialize] is neither written
        /// nor read. Odin, by contrast, serializes auto-properties that carry the attribute.
        /// </summary>
        static IEnumerable<FieldInfo> OdinFields(Type type)
        {
            var unity = new HashSet<FieldInfo>(Serializer.Fields(type));
            for (Type t = type; t != typeof(SerializedScriptableObject) && t != typeof(SerializedMonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!unity.Contains(f) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || f.IsDefined(typeof(OdinSerializeAttribute))))
                        yield return f;
        }

        sealed class Converter : JsonConverter<SerializationData>
        {
            public override SerializationData Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                using (JsonDocument doc = JsonDocument.ParseValue(ref reader))
                    return new SerializationData { m_Json = doc.RootElement.GetRawText() };
            }

            public override void Write(Utf8JsonWriter writer, SerializationData value, JsonSerializerOptions options)
            {
                if (string.IsNullOrEmpty(value?.m_Json))
                    writer.WriteNullValue();
                else
                    using (JsonDocument doc = JsonDocument.Parse(value.m_Json))
                        doc.RootElement.WriteTo(writer);
            }
        }
    }
}

namespace Sirenix.Serialization
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class OdinSerializeAttribute : Attribute
    {
    }
}
