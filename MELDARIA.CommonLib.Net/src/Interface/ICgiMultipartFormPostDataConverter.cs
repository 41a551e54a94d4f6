/*
 * Appends one multipart part to a stream and returns the stream to continue writing in.
 */
using System.IO;

namespace MELDARIA.CommonLib.Net.Interface
{
    public interface ICgiMultipartFormPostDataConverter
    {
        MemoryStream AddData(MemoryStream data);
    }
}
