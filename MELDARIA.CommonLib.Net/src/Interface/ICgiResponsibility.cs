/*
 * Request interface handed out by ICgiCreator. It queues GET or POST requests for a host, with an
 * optional user name and password and an optional timeout, and manages the listeners that receive
 * results.
 */
namespace MELDARIA.CommonLib.Net.Interface
{
    public interface ICgiResponsibility
    {
        
        /// <summary>
        /// In CgiController, duplicate registrations are ignored.
        /// </summary>
        void RegisterCallback(ICgiCallback obj);
        void ReleaseCallback(ICgiCallback obj);
        void Get(ICgiHostInfo host);
        void Get(ICgiHostInfo host, int timeout);
        void Get(ICgiHostInfo host,
                 string userName,
                 string password);
        void Get(ICgiHostInfo host,
                 string userName,
                 string password,
                 int timeout);
        void Post(ICgiHostInfo host,
                  ICgiPostDataCreator data);
        void Post(ICgiHostInfo host,
                  ICgiPostDataCreator data,
                  int timeout);
        void Post(ICgiHostInfo host,
                  ICgiPostDataCreator data,
                  string userName,
                  string password);
        void Post(ICgiHostInfo host,
                  ICgiPostDataCreator data,
                  string userName,
                  string password,
                  int timeout);
        /// <summary>
        /// In CgiController, this changes only the proxy flag of requests queued afterwards.
        /// </summary>
        void SetProxy(bool value);
    }
}
