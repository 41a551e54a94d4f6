/*
 * Supplies a POST body together with the Content-Type value that describes it.
 */
namespace MELDARIA.CommonLib.Net.Interface
{
    public interface ICgiPostDataCreator
    {
        byte[] GetPostData();
        string GetContentType();
    }
}
