/*
 * Runs HTTP GET and POST requests through a fixed pool of CgiWorker objects and reports each
 * result to registered ICgiCallback listeners. Get and Post only add a CgiRequestParam to a FIFO
 * queue. A background thread polls that queue every 10 ms and posts ExecuteSendProcess to the
 * dispatcher of the constructing thread. There each request is given a free worker and an id,
 * which are recorded in _usedCgiWorker and _cgiWorkerSpecifier. Workers report back through the
 * ICgiCallback methods, which marshal to the same dispatcher, notify every listener and then free
 * the worker so the next queued request can start.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Threading;
using System.Windows.Threading;

using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net
{
    /// <summary>
    /// Acts as the callback that every pooled worker reports to, and as the request interface
    /// handed out by CgiCreator.
    /// </summary>
    public class CgiController : ICgiCallback, ICgiResponsibility
    {
        /// <summary>
        /// Listeners are notified in registration order, and each listener appears at most once.
        /// </summary>
        private ObservableCollection<ICgiCallback> _iCgiCallback;
        /// <summary>
        /// Filled once in the constructor and never resized, so it caps how many requests can run
        /// at the same time.
        /// </summary>
        private ObservableCollection<CgiWorker> _cgiWorker;
        private bool _useOfProxy;
        private int _idCounter;
        /// <summary>
        /// Pending requests, oldest first; the polling thread reads Count while Get and Post add
        /// entries.
        /// </summary>
        private Queue<CgiRequestParam> _cgiRequestParam;
        private Thread _requestThread;
        private ManualResetEvent _requestThreadEndEvent;
        /// <summary>
        /// All queue processing and every result handler run on this dispatcher's thread, so the
        /// worker and specifier collections are changed from that one thread.
        /// </summary>
        private Dispatcher _currentDispatcher;
        /// <summary>
        /// Workers currently running a request; always a subset of _cgiWorker.
        /// </summary>
        private ObservableCollection<CgiWorker> _usedCgiWorker = new ObservableCollection<CgiWorker>();
        /// <summary>
        /// One entry per running request, pairing the worker's id with the host object of that
        /// request.
        /// </summary>
        private ObservableCollection<CgiWorkerSpecifier> _cgiWorkerSpecifier = new ObservableCollection<CgiWorkerSpecifier>();

        public CgiController(int workerSize)
        {
            // With a workerSize of zero or less no workers are created, so GetCgiWorker returns
            // null and queued requests stay queued.
            CreateCgiWorker(workerSize);
            _iCgiCallback = new ObservableCollection<ICgiCallback>();
            _cgiRequestParam = new Queue<CgiRequestParam>();
            InitRequestParam();
            StartCgiRequestThread();
            // Dispatcher.CurrentDispatcher belongs to the thread running this constructor, so that
            // thread must pump a dispatcher for requests to be sent and results to arrive.
            _currentDispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Unregisters from every worker and signals the polling thread, which then leaves its loop
        /// within about 10 ms.
        /// </summary>
        ~CgiController()
        {
            foreach (CgiWorker w in _cgiWorker)
            {
                w.ReleaseCallback(this);
            }
            _requestThreadEndEvent.Set();
        }
        private void CreateCgiWorker(int workerSize)
        {
            _cgiWorker = new ObservableCollection<CgiWorker>();
            _idCounter = 0;
            for (int i = 0; i < workerSize; i++)
            {
                CgiWorker w = new CgiWorker();
                _cgiWorker.Add(w);
                w.RegisterCallback(this);
            }
        }

        private void InitRequestParam()
        {
            _useOfProxy = true;
        }

        /// <summary>
        /// Returns the first idle worker in pool order and marks it busy in the same step; returns
        /// null when every worker is busy.
        /// </summary>
        private CgiWorker GetCgiWorker()
        {
            foreach(CgiWorker w in _cgiWorker)
            {
                if(!_usedCgiWorker.Contains(w))
                {
                    _usedCgiWorker.Add(w);
                    return w;
                }
            }
            return null;
        }

        /// <summary>
        /// Frees the worker whose request targeted this host. It matches the host by reference;
        /// ExecuteSendProcess runs at most one request per host object, so one entry matches.
        /// </summary>
        private void EndCgiWorker(ICgiHostInfo host)
        {
            CgiWorkerSpecifier spec = null;
            foreach (CgiWorkerSpecifier w in _cgiWorkerSpecifier)
            {
                if (w.CgiHostInfo == host)
                {
                    spec = w;
                    break;
                }
            }
            
            if (spec != null)
            {
                if(_cgiWorkerSpecifier.Contains(spec))
                {
                    _cgiWorkerSpecifier.Remove(spec);
                }
            }
            else
            {
                return;
            }

            // The worker is found by the id that ExecuteSendProcess stored in optionalObject and
            // that the specifier recorded.
            CgiWorker usedWorker = null;
            foreach (CgiWorker w in _usedCgiWorker)
            {
                if (w.optionalObject == spec.Specifier)
                {
                    usedWorker = w;
                    break;
                }
            }
            if (usedWorker != null)
            {
                if (_usedCgiWorker.Contains(usedWorker))
                {
                    _usedCgiWorker.Remove(usedWorker);
                }
            }
        }

        /// <summary>
        /// Yields 1, 2, … 65535 and then wraps: a counter of 65535 becomes 65536, which exceeds
        /// 65535, so it resets and returns 0, and the next call returns 1.
        /// </summary>
        private int GetId()
        {
            _idCounter++;
            if(65535 < _idCounter)
            {
                _idCounter = 0;
            }
            return _idCounter;
        }

        private void StartCgiRequestThread()
        {
            _requestThreadEndEvent = new ManualResetEvent(false);
            _requestThread = new Thread(new ThreadStart(CgiRequestThread));
            _requestThread.Start();
        }

        private void EndCgiRequestThread()
        {
            _requestThreadEndEvent.Set();
        }

        private delegate void ExecuteSendProcessDelegate();

        /// <summary>
        /// Only polls for work; the requests themselves are sent on the dispatcher thread.
        /// </summary>
        private void CgiRequestThread()
        {
            // Any exception ends the polling thread without a report.
            try
            {
                // WaitOne returns true once the end event is set, which stops the loop; until then
                // each wait times out after 10 ms and the loop polls again.
                while (!_requestThreadEndEvent.WaitOne(10))
                {
                    if (_cgiRequestParam.Count > 0)
                    {
                    	// Each poll that finds a request posts one call, so several calls can be
                    	// posted before the first one runs; the extra calls return early.
                    	_currentDispatcher.BeginInvoke(DispatcherPriority.Normal,
                            new ExecuteSendProcessDelegate(this.ExecuteSendProcess));
                    }
                }
            }
            catch
            {
            }
        }

        private void ExecuteSendProcess()
        {
            try
            {
                // Covers calls that were posted while earlier calls had already emptied the queue.
                if (_cgiRequestParam.Count == 0)
                {
                    return;
                }
                // A completion names only its host, so a request waits while another with the
                // same host object runs; otherwise the first to end would free the other's worker.
                foreach (CgiWorkerSpecifier running in _cgiWorkerSpecifier)
                {
                    if (running.CgiHostInfo == _cgiRequestParam.Peek().Host)
                        return;
                }
                // When this is null, the request stays at the head of the queue and a later poll
                // retries it.
                CgiWorker currentWorker = GetCgiWorker();
                if (currentWorker != null)
                {
                    // The queue was checked above, so this Dequeue has a request to take.
                    CgiRequestParam param = _cgiRequestParam.Dequeue();
                    // The fresh id both tags the worker and keys the specifier, and EndCgiWorker
                    // later uses it to find the worker again.
                    currentWorker.optionalObject = GetId();
                    CgiWorkerSpecifier currentWorkerSpecifier =
                        new CgiWorkerSpecifier(currentWorker.optionalObject, 
                            param.Host);
                    _cgiWorkerSpecifier.Add(currentWorkerSpecifier);
                    if (param != null)
                    {
                        // CgiMethodType has only these two values, so every request is started as
                        // either a GET or a POST.
                        switch (param.Method)
                        {
                            case CgiMethodType.GET:
                                {
                                    StartGetProcess(currentWorker, 
                                        param);
                                }
                                break;
                            case CgiMethodType.POST:
                                {
                                	StartPostProcess(currentWorker, 
                                        param);
                                }
                                break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void StartGetProcess(
                CgiWorker cgiWorker, 
                CgiRequestParam request)
        {
        	// Workers are reused across requests, so the proxy choice is applied again before each
        	// request from the value captured when it was queued.
        	cgiWorker.SetProxy(request.UseofProxy);
        	cgiWorker.Get(request.Host,
        		request.UserName,
        		request.PassWord,
        		request.Timeout);
        }
        
        private void StartPostProcess(
                CgiWorker cgiWorker, 
                CgiRequestParam request)
        {
        	cgiWorker.SetProxy(request.UseofProxy);
        	cgiWorker.Post(request.Host, 
        		request.Data,
        		request.UserName,
        		request.PassWord,
        		request.Timeout);
        }

        /// <summary>
        /// These delegates let the ICgiCallback methods pass their arguments to the handlers
        /// through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void ReceiveCgiStatusDelegate(
                ICgiHostInfo host, 
                HttpStatusCode code,
                string description);
        
        private delegate void ReceiveCgiMessageDelegate(
                ICgiHostInfo host, 
                HttpStatusCode code,
                string description,
                string recvMessage);
                
        private delegate void CgiExceptionDelegate(
                ICgiHostInfo host,
                Exception e);
                
        private delegate void CgiWebExceptionDelegate(
                ICgiHostInfo host,
                WebException e);
                
        /// <summary>
        /// Runs on the dispatcher thread; the worker stays busy until every listener has been
        /// notified.
        /// </summary>
        public void ReceiveCgiStatusHandler(
                ICgiHostInfo host, 
                HttpStatusCode code,
                string description)
        {
        	foreach(ICgiCallback c in _iCgiCallback)
        	{
                c.ReceiveCgiStatus(host, 
                            code, 
                            description);
            }
            
            // Freeing the worker lets the next poll start a waiting request, including one for
            // this same host.
            EndCgiWorker(host);
        }
        
        public void ReceiveCgiMessageHandler(
                ICgiHostInfo host, 
                HttpStatusCode code,
                string description,
                string recvMessage)
        {
        	foreach(ICgiCallback c in _iCgiCallback)
        	{
                c.ReceiveCgiMessage(host, 
                            code, 
                            description,
                            recvMessage);
            }
            
            EndCgiWorker(host);
        }
        
        public void CgiExceptionHandler(
                ICgiHostInfo host, 
                Exception e)
        {
        	foreach(ICgiCallback c in _iCgiCallback)
        	{
                c.CgiException(host, e);
            }
            
            EndCgiWorker(host);
        }
        
        public void CgiWebExceptionHandler(
                ICgiHostInfo host, 
                WebException e)
        {
        	foreach(ICgiCallback c in _iCgiCallback)
        	{
                c.CgiWebException(host, e);
            }
            
            EndCgiWorker(host);
        }
        
        /// <summary>
        /// Workers call this method, as they do the other three ICgiCallback methods, from whatever
        /// thread they run on; the method only queues the matching handler on the controller's
        /// dispatcher and returns.
        /// </summary>
        public void ReceiveCgiStatus(
                ICgiHostInfo host, 
                HttpStatusCode code,
                string description)
        {
        	_currentDispatcher.BeginInvoke(DispatcherPriority.Normal,
            	new ReceiveCgiStatusDelegate(this.ReceiveCgiStatusHandler),
            	host, code, description);
        }
        
        public void ReceiveCgiMessage(
                ICgiHostInfo host, 
                HttpStatusCode code,
                string description,
                string recvMessage)
        {
        	_currentDispatcher.BeginInvoke(DispatcherPriority.Normal,
            	new ReceiveCgiMessageDelegate(this.ReceiveCgiMessageHandler),
            	host, code, description, recvMessage);
        }
        
        public void CgiException(
                ICgiHostInfo host, 
                Exception e)
        {
        	_currentDispatcher.BeginInvoke(DispatcherPriority.Normal,
            	new CgiExceptionDelegate(this.CgiExceptionHandler),
            	host, e);
        }
        
        public void CgiWebException(
                ICgiHostInfo host, 
                WebException e)
        {
        	_currentDispatcher.BeginInvoke(DispatcherPriority.Normal,
            	new CgiWebExceptionDelegate(this.CgiWebExceptionHandler),
            	host, e);
        }

        /// <summary>
        /// Registering the same listener again has no effect.
        /// </summary>
        public void RegisterCallback(ICgiCallback obj)
        {
            if (!_iCgiCallback.Contains(obj))
            {
                _iCgiCallback.Add(obj);
            }
        }

        /// <summary>
        /// Releasing a listener that is not registered has no effect.
        /// </summary>
        public void ReleaseCallback(ICgiCallback obj)
        {
            if (_iCgiCallback.Contains(obj))
            {
                _iCgiCallback.Remove(obj);
            }
        }

        /// <summary>
        /// The proxy flag is copied into the request now, so a later SetProxy call does not change
        /// requests that are already queued; any field that is not set keeps CgiRequestParam's
        /// default.
        /// </summary>
        public void Get(ICgiHostInfo host)
        {
            CgiRequestParam request = new CgiRequestParam
            {
                Method = CgiMethodType.GET,
                Host = host,
                UseofProxy = _useOfProxy
            };
            _cgiRequestParam.Enqueue(request);
        }

        public void Get(ICgiHostInfo host, int timeout)
        {
            CgiRequestParam request = new CgiRequestParam
            {
                Method = CgiMethodType.GET,
                Host = host,
                UseofProxy = _useOfProxy,
                Timeout = timeout
            };
            _cgiRequestParam.Enqueue(request);
        }

        public void Get(ICgiHostInfo host, string userName, string password)
        {
            CgiRequestParam request = new CgiRequestParam
            {
                Method = CgiMethodType.GET,
                Host = host,
                UseofProxy = _useOfProxy,
                UserName = userName,
                PassWord = password
            };
            _cgiRequestParam.Enqueue(request);
        }

        public void Get(ICgiHostInfo host,
                        string userName,
                        string password,
                        int timeout)
        {
            CgiRequestParam request = new CgiRequestParam
            {
                Method = CgiMethodType.GET,
                Host = host,
                UseofProxy = _useOfProxy,
                UserName = userName,
                PassWord = password,
                Timeout = timeout
            };
            _cgiRequestParam.Enqueue(request);
        }

        /// <summary>
        /// The POST overloads differ only in which optional fields are filled; the proxy flag is
        /// captured at enqueue time, as in Get.
        /// </summary>
        public void Post(ICgiHostInfo host, ICgiPostDataCreator data)
        {
            CgiRequestParam request = new CgiRequestParam
            {
                UseofProxy = _useOfProxy,
                Host = host,
                Method = CgiMethodType.POST,
                Data = data
            };
            _cgiRequestParam.Enqueue(request);
        }

        public void Post(ICgiHostInfo host,
                         ICgiPostDataCreator data,
                         int timeout)
        {
            CgiRequestParam request = new CgiRequestParam
            {
                UseofProxy = _useOfProxy,
                Host = host,
                Method = CgiMethodType.POST,
                Data = data,
                Timeout = timeout
            };
            _cgiRequestParam.Enqueue(request);
        }

        public void Post(ICgiHostInfo host,
                         ICgiPostDataCreator data,
                         string userName,
                         string password)
        {
            CgiRequestParam request = new CgiRequestParam
            {
                Host = host,
                Method = CgiMethodType.POST,
                Data = data,
                UseofProxy = _useOfProxy,
                UserName = userName,
                PassWord = password
            };
            _cgiRequestParam.Enqueue(request);
        }

        public void Post(ICgiHostInfo host,
                         ICgiPostDataCreator data,
                         string userName,
                         string password,
                         int timeout)
        {
            CgiRequestParam request = new CgiRequestParam
            {
                Host = host,
                Method = CgiMethodType.POST,
                UseofProxy = _useOfProxy,
                Data = data,
                UserName = userName,
                PassWord = password,
                Timeout = timeout
            };
            _cgiRequestParam.Enqueue(request);
        }

        /// <summary>
        /// Affects only requests queued after this call; the constructor starts the value at true.
        /// </summary>
        public void SetProxy(bool value)
        {
            _useOfProxy = value;
        }
    }
}
