/*
 * Factory that returns a new CgiController, each with its own worker pool of the configured size
 * and its own polling thread.
 */
using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net
{
    public class CgiCreator : ICgiCreator
    {
        private int _workersize;

        public CgiCreator(int workerSize)
        {
            _workersize = workerSize;
        }

        public ICgiResponsibility GetCgiWorker()
        {
            return new CgiController(_workersize);
        }
    }
}
