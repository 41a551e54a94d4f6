/*
 * Names the two HTTP methods a queued CGI request can use: GET is 0 and POST is 1.
 */
namespace MELDARIA.CommonLib.Net
{
    public enum CgiMethodType
    {
    	GET = 0,
    	POST
    }
}
