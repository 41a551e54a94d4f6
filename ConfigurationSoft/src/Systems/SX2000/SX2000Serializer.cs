using System.IO;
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
                // Data goes to SXInfo.bin in the given folder, and FileMode.Create replaces an
                // existing file. The bare throw rethrows with the original stack, so save errors
                // reach the caller.
                string filePath = folderPath + @"\" + _fileName;
                BinaryFormatter bf = new BinaryFormatter();
                Stream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
                // BinaryFormatter requires SXSystems and everything it holds to be serializable.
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
                // Any failure, such as a missing file or content of another type, returns null.
                // Callers must treat null as no saved data.
                string filePath = folderPath + @"\" + _fileName;
                BinaryFormatter bf = new BinaryFormatter();
                Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
                SXSystems result = (SXSystems)bf.Deserialize(stream);
                stream.Close();
                return result;
            }
            catch { return null; }
        }

        /// <summary>ชื่อไฟล์สำหรับเก็บข้อมูล SX2000</summary>
        private string _fileName = "SXInfo.bin";
    }
}
