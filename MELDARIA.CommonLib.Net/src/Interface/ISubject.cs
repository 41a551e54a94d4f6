/*
 * Registration of callback listeners, typed only as object.
 */
namespace MELDARIA.CommonLib.Net.Interface
{
    public interface ISubject
    {
        void RegisterCallback(object obj);
        void ReleaseCallback(object obj);
    }
}
