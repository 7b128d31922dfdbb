// Stand-in for UnityEngine.JsonUtility: reads the public and [SerializeField] fields of a plain
// class from JSON, through Newtonsoft.Json. A value that does not fit its field leaves the field
// at its default.
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        sealed class FieldsOnly : DefaultContractResolver
        {
            protected override System.Collections.Generic.List<MemberInfo> GetSerializableMembers(System.Type objectType)
            {
                System.Collections.Generic.List<MemberInfo> members = new System.Collections.Generic.List<MemberInfo>();
                for (System.Type t = objectType; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Nested field types are read whether or not they carry [Serializable],
                        // whereas Unity skips fields of such types.
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(System.NonSerializedAttribute)))
                            members.Add(f);
                    }
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            Error = (sender, args) => args.ErrorContext.Handled = true
        };

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }
    }
}
