// Plain stand-in of the Unity engine (written from the callers in src/): JsonUtility on System.Text.Json, and Unity's rules for serialized fields (also used by Instantiate and Resources).
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : Serializer.ToJson(obj, prettyPrint);

        // Keys that are missing keep the values the constructor gave.
        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
                return default;
            using (JsonDocument doc = JsonDocument.Parse(json, Serializer.s_Document))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                    throw new ArgumentException("JSON must represent an object type.");
                // Unity's FromJson throws an ArgumentException when T derives from MonoBehaviour
                // or ScriptableObject, but this stub builds any type through New and fills it.
                object target = Serializer.New(typeof(T));
                Serializer.Populate(target, doc.RootElement, Serializer.s_Json);
                return (T)target;
            }
        }
    }

    // Unity's rules: public or [SerializeField] instance fields that are not readonly or [NonSerialized],
    // of a type Unity serializes, in declaration order with base class fields first; no properties.
    internal static class Serializer
    {
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
        static readonly HashSet<Type> s_Engine = new HashSet<Type>
        {
            typeof(object), typeof(ValueType), typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour),
            typeof(ScriptableObject), typeof(Transform), typeof(RectTransform), typeof(GameObject)
        };

        internal static readonly JsonDocumentOptions s_Document =
            new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
        internal static readonly JsonSerializerOptions s_Json = CreateOptions(false);
        // Resources data also takes enum names.
        internal static readonly JsonSerializerOptions s_Resources = CreateOptions(true);

        internal static FieldInfo[] Fields(Type type)
        {
            if (s_Fields.TryGetValue(type, out FieldInfo[] cached))
                return cached;
            var list = new List<FieldInfo>();
            if (type.BaseType != null && !s_Engine.Contains(type.BaseType))
                list.AddRange(Fields(type.BaseType));
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && IsSerializable(f.FieldType))
                    list.Add(f);
            return s_Fields[type] = list.ToArray();
        }

        internal static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsArray)
                return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializable(t.GetElementType());
            if (IsList(t))
                return !IsList(t.GetGenericArguments()[0]) && IsSerializable(t.GetGenericArguments()[0]);
            if (t.IsValueType && t.Namespace == "UnityEngine")
                return true;
            if (t.Namespace != null && t.Namespace.StartsWith("System") || typeof(Delegate).IsAssignableFrom(t))
                return false;
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsInterface;
        }

        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        internal static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
            ? Activator.CreateInstance(t, true)
            : RuntimeHelpers.GetUninitializedObject(t);

        // As Unity's serializer leaves them on a new component or asset: no serialized field is null
        // but references to engine objects; a string is "", an array or list empty, a serializable
        // class a new instance (to a depth of 7).
        internal static void Initialize(object target, int depth = 0)
        {
            if (depth >= 7)
                return;
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                Type t = f.FieldType;
                if (t.IsValueType || typeof(Object).IsAssignableFrom(t))
                    continue;
                object value = f.GetValue(target);
                if (value == null)
                    f.SetValue(target, value = t == typeof(string) ? "" : t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : New(t));
                if (!(value is string) && !(value is IList))
                    Initialize(value, depth + 1);
            }
        }

        internal static void Populate(object target, JsonElement json, JsonSerializerOptions options)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
                if (json.TryGetProperty(f.Name, out JsonElement value))
                    f.SetValue(target, value.Deserialize(f.FieldType, options));
            (target as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }

        internal static string ToJson(object obj, bool pretty)
        {
            (obj as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            var buffer = new ArrayBufferWriter<byte>();
            using (var writer = new Utf8JsonWriter(buffer, new JsonWriterOptions { Indented = pretty, Encoder = s_Json.Encoder }))
            {
                writer.WriteStartObject();
                foreach (FieldInfo f in Fields(obj.GetType()))
                {
                    writer.WritePropertyName(f.Name);
                    JsonSerializer.Serialize(writer, f.GetValue(obj), f.FieldType, s_Json);
                }
                writer.WriteEndObject();
            }
            return Encoding.UTF8.GetString(buffer.WrittenSpan);
        }

        // Instantiate's copy: serialized fields only, arrays, lists and serializable objects copied,
        // references into the cloned hierarchy (map) pointing to the clones.
        internal static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            (source as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            foreach (FieldInfo f in Fields(source.GetType()))
                f.SetValue(target, Copy(f.GetValue(source), map, 0));
            (target as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }

        static object Copy(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map != null && map.TryGetValue(o, out Object clone) ? clone : o;
                case string _:
                case ValueType _:
                    return value;
                case Array array:
                    Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                        arrayCopy.SetValue(Copy(array.GetValue(i), map, depth), i);
                    return arrayCopy;
                case IList list when IsList(value.GetType()):
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                        listCopy.Add(Copy(item, map, depth));
                    return listCopy;
                default:
                    if (depth >= 10)
                        return null;
                    object copy = New(value.GetType());
                    foreach (FieldInfo f in Fields(value.GetType()))
                        f.SetValue(copy, Copy(f.GetValue(value), map, depth + 1));
                    return copy;
            }
        }

        static JsonSerializerOptions CreateOptions(bool enumNames)
        {
            var options = new JsonSerializerOptions
            {
                TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UseUnityFields } },
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                ReadCommentHandling = JsonCommentHandling.Skip,
                AllowTrailingCommas = true
            };
            options.Converters.Add(new ObjectReferenceConverter());
            if (enumNames)
                options.Converters.Add(new JsonStringEnumConverter());
            return options;
        }

        static void UseUnityFields(JsonTypeInfo info)
        {
            Type type = info.Type;
            if (info.Kind != JsonTypeInfoKind.Object || type.Namespace != null && type.Namespace.StartsWith("System"))
                return;
            info.Properties.Clear();
            foreach (FieldInfo f in Fields(type))
            {
                JsonPropertyInfo property = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                property.Get = f.GetValue;
                property.Set = f.SetValue;
                info.Properties.Add(property);
            }
            if (!type.IsValueType)
                info.CreateObject = () => New(type);
        }

        // A reference to an engine object is written as null; read from a string, it is a path inside
        // the prefab being built or a Resources path.
        sealed class ObjectReferenceConverter : JsonConverterFactory
        {
            public override bool CanConvert(Type typeToConvert) => typeof(Object).IsAssignableFrom(typeToConvert);

            public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options) =>
                (JsonConverter)Activator.CreateInstance(typeof(Reference<>).MakeGenericType(typeToConvert));

            sealed class Reference<T> : JsonConverter<T> where T : Object
            {
                public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
                {
                    if (reader.TokenType == JsonTokenType.String)
                        return Resources.Resolve(reader.GetString(), typeToConvert) as T;
                    reader.Skip();
                    return null;
                }

                /// <summary>
                /// Unity writes a reference to an engine object as an object that holds its
                /// instance ID, while this stub always writes null.
                /// </summary>
                public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options) => writer.WriteNullValue();
            }
        }
    }
}
