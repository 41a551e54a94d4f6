/*
 * Saves an SXSystems object graph with BinaryFormatter to a fixed file name inside the given
 * folder, and reads it back. On load, a nested binder checks every type named in the stream. It
 * accepts primitives, strings, arrays of accepted types and any type from SXSystems' own assembly.
 * It also accepts List, SortedList and the default comparer's generic type when all their type
 * arguments are accepted. save lets exceptions propagate; load returns null on any failure,
 * including a rejected type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ConfigurationSoft.Systems.SX2000
{
    /// <summary>Serializer สำหรับ SX2000 ใช้ binary serialization</summary>
    public class SX2000Serializer
    {
        /// <summary>Save ข้อมูล SX2000</summary>
        public void save(string folderPath, SXSystems sxInfo)
        {
            try
            {
                // The path is joined with a plain backslash, so folder D gives D\SXInfo.bin.
                string filePath = folderPath + @"\" + _fileName;
                BinaryFormatter bf = new BinaryFormatter();
                // FileMode.Create truncates an existing file, so each save fully replaces the
                // previous data.
                Stream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
                bf.Serialize(stream, sxInfo);
                stream.Close();
            }
            catch { throw; }
        }
        /// <summary>Load ข้อมูล SX2000</summary>
        public SXSystems load(string folderPath)
        {
            try
            {
                string filePath = folderPath + @"\" + _fileName;
                BinaryFormatter bf = new BinaryFormatter();
                // The binder must be set before Deserialize so that every type in the stream
                // passes through BindToType.
                bf.Binder = new SXInfoBinder();
                Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
                SXSystems result = (SXSystems)bf.Deserialize(stream);
                stream.Close();
                return result;
            }
            catch { return null; }
        }

        /// <summary>ชื่อไฟล์สำหรับเก็บข้อมูล SX2000</summary>
        private string _fileName = "SXInfo.bin";

        /// <summary>
        /// Lets load read only the types that save writes: this program's own classes, primitives,
        /// strings, and the List, SortedList and default comparer that hold them. Any other type
        /// in the file stops the load.
        /// </summary>
        private class SXInfoBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // A name that cannot be resolved gives null, which is rejected like a disallowed
                // type.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsSaved(type))
                    throw new SerializationException(typeName);
                return type;
            }

            private static bool IsSaved(Type type)
            {
                // Arrays are judged by their element type, so string[][] recurses down to string.
                if (type.IsArray)
                    return IsSaved(type.GetElementType());
                if (type.IsPrimitive || type == typeof(string) || type.Assembly == typeof(SXSystems).Assembly)
                    return true;
                if (!type.IsGenericType)
                    return false;
                Type definition = type.GetGenericTypeDefinition();
                // The runtime type of Comparer<int>.Default yields the default comparer's generic
                // definition, which then matches for any key type.
                if (definition != typeof(List<>) && definition != typeof(SortedList<,>) && definition != Comparer<int>.Default.GetType().GetGenericTypeDefinition())
                    return false;
                // For example, SortedList<int, List<string>> passes because int, List<string> and
                // string each pass.
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsSaved(argument))
                        return false;
                }
                return true;
            }
        }
    }
}
