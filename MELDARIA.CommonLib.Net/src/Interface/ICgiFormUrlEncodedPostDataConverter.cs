/*
 * Appends URL-encoded form data to a stream and returns the stream to continue writing in.
 */
using System.IO;

namespace MELDARIA.CommonLib.Net.Interface
{
    public interface ICgiFormUrlEncodedPostDataConverter
    {
        MemoryStream AddData(MemoryStream data);
    }
}
