/*
 * Factory that returns a request interface; CgiCreator builds a new controller on each call.
 */
namespace MELDARIA.CommonLib.Net.Interface
{
    public interface ICgiCreator
    {
        ICgiResponsibility GetCgiWorker();
    }
}
