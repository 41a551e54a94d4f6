/*
 * Keeps DispatcherTimers in a dictionary keyed by any caller-supplied object. A timer is created
 * once with RegisterTimer, then started, stopped or queried by its key. Calls with an unregistered
 * key are ignored, and IsEnabled reports false for them. Close stops every running timer and
 * forgets all registrations, while StopAll only stops them.
 */
using System.Collections.Generic;
using System.Windows.Threading;
using System;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// Timer。
    /// </summary>
    public class TimerHelper
    {
        #region Fields
        private Dictionary<object, DispatcherTimer> m_dicTimers;
        #endregion

        #region Constructors
        public TimerHelper()
        {
            m_dicTimers = new Dictionary<object, DispatcherTimer>();
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// 關閉所有有啟動的計時器。
        /// </summary>
        public void Close()
        {
            foreach (var item in m_dicTimers)
            {
                if (item.Value.IsEnabled)
                {
                    item.Value.Stop();
                }
            }
            // After Close, every key must be registered again before Start has any effect.
            m_dicTimers.Clear();
        }
        /// <summary>
        /// 註冊計時器。
        /// </summary>
        /// <param name="key">辨別key值，此值必須unigue。</param>
        /// <param name="ehCallback">指定的事件原型。</param>
        public void RegisterTimer(object key, EventHandler ehCallback)
        {
            // The timer belongs to the calling thread's dispatcher, so Tick handlers run on that
            // thread. Registering the same key again replaces the stored timer.
            DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.Normal, System.Windows.Threading.Dispatcher.CurrentDispatcher);
            timer.Tag = key;
            timer.Tick += ehCallback;
            m_dicTimers[key] = timer;
        }
        /// <summary>
        /// 啟動計時器，如果已有啟動則重新啟動。
        /// </summary>
        /// <param name="key">辨別key值，此值必須unigue。</param>
        /// <param name="nInterval">啟動時間間隔，單位：ms。</param>
        public void Start(object key, int nInterval)
        {
            // Negative intervals and unknown keys are ignored. The interval is in milliseconds, so
            // 1500 gives 1.5 seconds, and zero is accepted.
            if (nInterval >= 0 && m_dicTimers.ContainsKey(key))
            {
                m_dicTimers[key].Interval = new TimeSpan(0, 0, 0, 0, nInterval);
                m_dicTimers[key].Start();
            }
        }
        /// <summary>
        /// 關閉計時器
        /// </summary>
        /// <param name="key">辨別key值，此值必須unigue。</param>
        public void Stop(object key)
        {
            if (m_dicTimers.ContainsKey(key))
            {
                m_dicTimers[key].Stop();
            }
        }
        /// <summary>
        /// 關閉所有有啟動的計時器。
        /// </summary>
        public void StopAll()
        {
            foreach (var item in m_dicTimers)
            {
                if (item.Value.IsEnabled)
                {
                    item.Value.Stop();
                }
            }
        }
        /// <summary>
        /// 是否該計時器有啟動。
        /// </summary>
        /// <param name="key">辨別key值，此值必須unigue。</param>
        /// <returns></returns>
        public bool IsEnabled(object key)
        {
            if (m_dicTimers.ContainsKey(key))
            {
                return m_dicTimers[key].IsEnabled;
            }
            return false;
        }
        #endregion
    }
}
