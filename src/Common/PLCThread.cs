/*
 * Runs one handler every period milliseconds on a System.Timers.Timer and lets callers start and
 * stop that cycle. Each Elapsed tick enters _EventTimer, which uses m_objLock and m_iRunning so
 * that a tick arriving while the handler is still running is dropped instead of overlapping it.
 * Stop does not halt the timer itself; it sets bStop, and the next handler run to finish disables
 * the timer. If no run is in progress when Stop is called, the handler therefore runs once more
 * before the timer halts.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
//-----------------------------------------------------------------
namespace ELSAREL.LorsaTix.Common
{
    /// <summary>
    /// 停止/重启动的Timer类
    /// </summary>
    public class TimerThread
    {
        public delegate void TimerEventHandler();//计时器线程处理函数的类型
        //------------------成员变量-------------------------
        private System.Timers.Timer timer; //时钟变量
        private Object m_objLock;
        /// <summary>
        /// Set to 1 just before the handler runs and back to 0 right after it, both times under
        /// m_objLock; Stop reads it to decide whether to wait.
        /// </summary>
        private int m_iRunning;//计时器执行状态 0空闲 1执行中
        /// <summary>
        /// Set by Stop and cleared by Start; it is checked only after a handler run completes.
        /// </summary>
        private bool bStop;
        private TimerEventHandler TimerEvent;//计时器定时
        public ThreadState State; //TimerThread当前的状态
        //----------------------析构函数------------------------
        /// <summary>
        /// 析构函数
        /// </summary>
        ~TimerThread()
        {
            // The finalizer disposes the timer and marks the state Stopped; nothing here joins a
            // handler run that is still in progress.
            if (timer != null) {
                timer.Dispose();
                timer = null;
                State = ThreadState.Stopped;
            }
        }
        /// <summary>
        /// 循环线程的初始化函数
        /// </summary> 
        /// <param name="t">循环线程处理函数</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TimerThread(TimerEventHandler t, int period)
        {
            m_objLock = new Object();
            timer = null;
            m_iRunning = 0;
            bStop = false;
            //初始化timer
            timer = new System.Timers.Timer();
            // System.Timers.Timer rejects an Interval of zero or less, so period must be positive.
            timer.Interval = period;
            timer.Elapsed += new ElapsedEventHandler(_EventTimer);//添加时间处理程序
            timer.AutoReset = true;//每间隔Interval毫秒触发一次Elapsed事件，循环
            //初始化线程
            TimerEvent = t;
            State = ThreadState.Stopped;
        }
        /// <summary>
        /// 启动线程
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Start()
        {
            // A second Start while already Running does nothing.
            if (timer == null || State == ThreadState.Running) return;
            bStop = false;
            timer.Enabled = true;
            timer.Start();
            State = ThreadState.Running;
        }
        /// <summary>
        /// 停止线程(设置停止标志，若计时器线程正在执行则等待一个周期)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Stop()
        {
            if (timer == null || State == ThreadState.Stopped) return;
            bStop = true;//设置计时器终止后台线程的停止状态
            // Waits one full interval in the hope that the running handler finishes and sees
            // bStop; State becomes Stopped even if it has not.
            if (m_iRunning == 1) Thread.Sleep((int)timer.Interval);//计时器线程正处于执行线程计算处理中
            State = ThreadState.Stopped;
        }
        /// <summary>
        /// 时间线程处理函数
        /// </summary>
        private void _EventTimer(Object a, ElapsedEventArgs b)
        {
            lock (m_objLock) {
                // A tick that finds a run in progress returns here, so runs never overlap and
                // skipped ticks are not queued.
                if (m_iRunning == 0) m_iRunning = 1;//更改计时器状态
                else return;
            }
            TimerEvent();//执行线程例行程序
            lock (m_objLock) {
                m_iRunning = 0;//恢复计时器状态
                // Stopping here, after m_iRunning is cleared and still under the lock, lets the
                // in-flight run finish before the timer is disabled.
                if (bStop) {
                    timer.Enabled = false;
                    timer.Stop();
                    return;
                }
            }
        }
    }
}
