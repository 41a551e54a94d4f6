using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using MELDARIA.CommonLib.Net;
using MELDARIA.CommonLib.Net.Interface;

namespace ConfigurationSoft
{
    /// <summary>
    /// 관리 CGI 통신 컨트롤러
    /// </summary>
    public class CgiController : ICgiCallback
    {
        /// <summary>
        /// CGI 통신 인터페이스
        /// </summary>
        private ICgiResponsibility iCgiResponsibility;

        /// <summary>
        /// CGI 우선 처리 버퍼
        /// </summary>
        private Queue<CgiRequestParam> cgiParamPriorityBuffer;

        /// <summary>
        /// CGI 일반 통신 버퍼
        /// </summary>
        private Queue<CgiRequestParam> cgiParamBuffer;

        /// <summary>
        /// CGI 통신 결과 처리하는 인터페이스
        /// </summary>
        private IList<ICgiControllerCallback> iCgiControllerCallback;

        /// <summary>
        /// 송수신 대화 상자
        /// </summary>
        public Dialog_Processing dlgProcessing = null;

        /// <summary>
        /// CGI Timeout
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// CGI 컨트롤러 생성자
        /// </summary>
        /// <param name="workerSize">Thread Worker</param>
        /// <param name="dlg">단말 송수신 대화 상자</param>
        public CgiController(int workerSize, Dialog_Processing dlg)
        {
            // The default timeout is 20 seconds, given in milliseconds (20 * 1000 = 20000).
            Timeout = 20 * 1000;

            iCgiControllerCallback = new List<ICgiControllerCallback>();

            // Requests go out one at a time: each send is started by an enqueue or by the reply,
            // error or exception of the previous request, so workerSize only sizes the worker pool
            // here.
            CgiCreator creator = new CgiCreator(workerSize);
            iCgiResponsibility = creator.GetCgiWorker();
            iCgiResponsibility.RegisterCallback(this);

            cgiParamPriorityBuffer = new Queue<CgiRequestParam>();
            cgiParamBuffer = new Queue<CgiRequestParam>();

            dlgProcessing = dlg;
        }

        /// <summary>
        /// CGI 통신 응답 핸들러 등록
        /// </summary>
        public void registerCallback(ICgiControllerCallback iCgiControllerCallback)
        {
            // The same listener is added only once, so it never gets duplicate notices.
            if (this.iCgiControllerCallback.Contains(iCgiControllerCallback) == false)
            {
                this.iCgiControllerCallback.Add(iCgiControllerCallback);
            }
        }

        /// <summary>
        /// CGI 통신 요청
        /// </summary>
        public void AddRequest(CgiRequestParam request)
        {
            cgiParamBuffer.Enqueue(request);
            SendRequest();
        }

        /// <summary>
        /// Adds a request ahead of all normal requests and tries to send one at once.
        /// </summary>
        public void AddPrimaryRequest(CgiRequestParam request)
        {
            cgiParamPriorityBuffer.Enqueue(request);
            SendRequest();
        }

        /// <summary>
        /// 단말과 통신하는 상태를 표시하는 대화 상자
        /// </summary>
        public void ShowProcessingDialog(bool state)
        {
            // The dialog is optional; without one, this call does nothing.
            if (dlgProcessing == null)
            {
                return;
            }

            if (state == false)
            {
                dlgProcessing.IsActive = false;
                dlgProcessing.Hide();
            }
            else
            {
                dlgProcessing.IsActive = true;
                dlgProcessing.Show();
            }
        }

        /// <summary>
        /// CGI 요청 전송
        /// </summary>
        private void SendRequest()
        {
            // Priority requests are always taken before normal ones, and within each queue the
            // order is first in, first out.
            CgiRequestParam request = null;

            if (cgiParamPriorityBuffer.Count > 0)
            {
                request = cgiParamPriorityBuffer.Dequeue();
            }
            else if (cgiParamBuffer.Count > 0)
            {
                request = cgiParamBuffer.Dequeue();
            }

            if (request != null)
            {
                // Listeners are told traffic is active for every request sent, not just the first
                // one, so they may get repeated true notices.
                NotifyActiveness(true);

                switch (request.Type)
                {
                    case CgiMethodType.GET:
                        iCgiResponsibility.Get(request, request.SystemName, request.Password, Timeout);
                        break;
                    case CgiMethodType.POST:
                        iCgiResponsibility.Post(request, request.DataCreator, request.SystemName, request.Password, Timeout);
                        break;
                    // A request of any other method type is dequeued and dropped without a reply,
                    // and the next request is not sent until another request is added.
                    default:
                        break;
                }
            }
            else
            {
                NotifyActiveness(false);
            }
        }

        /// <summary>
        /// 모든 핸들러에게 CGI 통신 가능 여부 알림
        /// </summary>
        private void NotifyActiveness(bool state)
        {
            foreach (ICgiControllerCallback obj in iCgiControllerCallback)
            {
                obj.cgiCommunicationActiveness(state);
            }
        }

        /// <summary>
        /// CGI 송수신 중 오류 발생
        /// </summary>
        /// <param name="host">통신 정보 정형화 객체</param>
        /// <param name="e">예외 정보</param>
        public void CgiException(ICgiHostInfo host, Exception e)
        {
            // General exceptions are not passed on to listeners; the queue just moves on to the
            // next request.
            SendRequest();
        }

        /// <summary>
        /// CGI 송수신 중 오류 발생
        /// </summary>
        /// <param name="host">통신 정보 정형화 객체</param>
        /// <param name="e">예외 정보</param>
        public void CgiWebException(ICgiHostInfo host, WebException e)
        {
            if (host is CgiRequestParam)
            {
                // A reset request is treated as a success even when it fails with a web exception,
                // so listeners get cgiCommunicationDone with status OK and empty strings instead
                // of an error.
                if ((host as CgiRequestParam).HostParam.GetUrl().Contains("reset.cgi"))
                {
                    ReceiveCgiMessage(host, HttpStatusCode.OK, string.Empty, string.Empty);
                    return;
                }

                // Errors are reported only for hosts that are CgiRequestParam; any other host is
                // skipped and the queue moves on.
                foreach (ICgiControllerCallback obj in iCgiControllerCallback)
                {
                    obj.cgiCommunicationError(host, e);
                }
            }

            SendRequest();
        }

        /// <summary>
        /// CGI 통신 결과 수신
        /// </summary>
        /// <param name="host">통신 정보 정형화 객체</param>
        /// <param name="code">HTTP 상태 코드</param>
        /// <param name="description">HTTP 상태 코드 설명</param>
        /// <param name="recvMessage">단말 수신 메시지</param>
        public void ReceiveCgiMessage(ICgiHostInfo host, HttpStatusCode code, string description, string recvMessage)
        {
            if (host is CgiRequestParam)
            {
                // A read that carries a data creator is turned into a write and put on the
                // priority queue, so the write follows its read before any other queued request;
                // listeners are only told when the write finishes.
                if ((host as CgiRequestParam).Type == CgiMethodType.GET && (host as CgiRequestParam).DataCreator != null)
                {
                    (host as CgiRequestParam).Type = CgiMethodType.POST;
                    cgiParamPriorityBuffer.Enqueue(host as CgiRequestParam);
                }
                else
                {
                    foreach (ICgiControllerCallback obj in iCgiControllerCallback)
                    {
                        obj.cgiCommunicationDone(host, code, description, recvMessage);
                    }
                }
            }
            // Sending the next request here keeps the queues draining; when both queues are empty,
            // listeners are told that traffic has stopped.
            SendRequest();
        }

        public void ReceiveCgiStatus(ICgiHostInfo host, HttpStatusCode code, string description)
        {
        }
    }
}
