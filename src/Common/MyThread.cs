/*
 * Runs a supplied callback repeatedly on a background worker thread, in one of four modes fixed at
 * construction by whether the interval and the run count are zero. Each constructor stores the
 * settings, then SetDelegatePara picks the mode and creates an unstarted thread bound to Run.
 * Start launches or recreates that thread. Stop sets a flag the loop polls, then waits briefly.
 * Pause and Resume toggle a flag that is read under the same lock that wraps each callback.
 * SyncAccess is a separate static helper that runs code on a form's UI thread.
 */
using System;
using System.Linq;
using System.Threading;

using System.Windows.Forms;  //如果调用的话

namespace ELSAREL.LorsaTix.Common
{
    public class MyThread
    {
        public enum ExecModeEnum
        {
            Common = 0,        // 通常模式,不延时,不记数执行.
            Interval = 1,      // 固定时间间隔模式,会延时.
            ExecCount = 2,     // 固定器执行模式,不延时,但会记次数.
            Interval_ExecCount //间隔执行模式,记次,又延时.
        }

        /// <summary>
        /// Start replaces this with a new Thread after the old one has stopped or aborted, so a
        /// reference a caller kept can point to a finished thread after a restart.
        /// </summary>
        public Thread WorkerThread;//退后为public

        /// <summary>
        /// Stop sets this and Start clears it. Run only polls it between callbacks, so a callback
        /// that is already running finishes before the loop sees the request.
        /// </summary>
        private bool IsStop;

        public delegate void ThreadEventHandler();
        ThreadEventHandler threadEventHandler;
        
        /// <summary>
        /// Kept so that Start can build a fresh Thread on Run, because a finished Thread object
        /// cannot be started again.
        /// </summary>
        ThreadStart threadStart;

        int interval;

        /// <summary>
        /// Holds the number of callbacks per Start in the counting modes. Run counts down a local
        /// copy, so this value is not used up.
        /// </summary>
        ulong execCount;

        ExecModeEnum execMode;

        // 添加支持线程中断的语句(进入/退出)
        object LockObject;  //锁定对象
        /// <summary>
        /// Pause and Resume write this, and Run reads it, always while holding LockObject, so Pause
        /// waits until an in-progress callback returns.
        /// </summary>
        bool   IsWait;      //中断标志(线程暂停)

        //在UI线程中访问处理函数
        public delegate void FormHandler(object o);

        /// <summary>
        /// Runs only if the object is collected while WorkerThread is still set. It first requests
        /// a soft stop, then aborts the thread and drops the reference.
        /// </summary>
        ~MyThread()
        {
            if (WorkerThread != null)
            {
                // Normally, this is NOT right!
                //  1. You should manually destruct 'WorkerThread'.
                //  2. You manuall call 'Stop()'
                //  3. 'Abort()'
                //  4. Set 'WorkerThread' to NULL;
                Stop();
                WorkerThread.Abort();
                WorkerThread = null;
            }
        }

        /// <summary>
        /// Control.Invoke runs Hander with o on the thread that owns F and blocks until it returns.
        /// Any exception, whether from the call itself or from Hander, is swallowed and reported as
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static bool SyncAccess(Form F, FormHandler Hander, object o)
        {
            try
            {
                F.Invoke(Hander, new Object[] { o });
                return true;
            }
            catch (Exception)
            {
                System.Diagnostics.Debug.WriteLine("SyncAccess Exception");
                return false;
            }
        }

        // 读取属性
        public ExecModeEnum ExecMode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return execMode; }
        }

        // 间隔属性
        public int Interval
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return interval; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                // Negative values become 0. Run reads the field on every pass, so a new value
                // changes the sleep of a running loop and Stop's join timeout, but not ExecMode,
                // which was fixed at construction.
                if (value < 0)
                    interval = 0;
                else
                    interval = value;
            }
        }

        // 计数属性
        public ulong ExecCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return execCount; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                if (value < 0)
                    execCount = 0;
                else
                    execCount = value;
            }
        }

        /// <summary>
        /// Both settings stay 0, so the mode is Common and the callback runs back to back until
        /// Stop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public MyThread(ThreadEventHandler t)
        {
            WorkerThread = null;
            IsStop = false;

            threadStart = null;

            interval = 0;

            execCount = 0;

            LockObject = new object(); // 锁定对象的一个私有变量(线程中断/截止).
            IsWait = false; // 设置恢复状态标志(线程中断/截止).

            // These are set through the properties, after the fields, so that a negative interval
            // is already clamped when SetDelegatePara reads it.
            Interval = 0;
            ExecCount = 0;
            SetDelegatePara(t);
        }

        /// <summary>
        /// A positive mInterval gives Interval mode. Zero or a negative value ends up as 0 and
        /// gives Common mode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public MyThread(ThreadEventHandler t, int mInterval)
        {
            WorkerThread = null;
            IsStop = false;

            threadStart = null;

            interval = 0;

            execCount = 0;

            LockObject = new object(); // 锁定对象的一个私有变量(线程中断/截止).
            IsWait = false; // 设置恢复状态标志(线程中断/截止).

            Interval = mInterval;
            ExecCount = 0;
            SetDelegatePara(t);
        }

        /// <summary>
        /// A nonzero mExeCount gives ExecCount mode. Zero gives Common mode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public MyThread(ThreadEventHandler t, ulong mExeCount)
        {

            WorkerThread = null;
            IsStop = false;

            threadStart = null;

            interval = 0;

            execCount = 0;

            LockObject = new object(); // 锁定对象的一个私有变量(线程中断/截止).
            IsWait = false; // 设置恢复状态标志(线程中断/截止).

            Interval = 0;
            ExecCount = mExeCount;
            SetDelegatePara(t);
        }

        /// <summary>
        /// Both values nonzero gives Interval_ExecCount. If either is 0, the mode falls back to the
        /// single-setting or Common mode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public MyThread(ThreadEventHandler t, int mInterval, ulong mExeCount)
        {
            WorkerThread = null;
            IsStop = false;

            threadStart = null;

            interval = 0;

            execCount = 0;

            LockObject = new object(); // 锁定对象的一个私有变量(线程中断/截止).
            IsWait = false; // 设置恢复状态标志(线程中断/截止).

            Interval = mInterval;
            ExecCount = mExeCount;
            SetDelegatePara(t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void SetDelegatePara(ThreadEventHandler a)
        {
            // For example, interval 500 with count 0 gives Interval, interval 0 with count 3 gives
            // ExecCount, and interval 500 with count 3 gives Interval_ExecCount.
            if (Interval == 0 && ExecCount == 0)
                execMode = ExecModeEnum.Common;
            else if (ExecCount == 0)
                execMode = ExecModeEnum.Interval;
            else if (Interval == 0)
                execMode = ExecModeEnum.ExecCount;
            else
                execMode = ExecModeEnum.Interval_ExecCount;


            threadStart = new ThreadStart(Run);
            WorkerThread = new Thread(threadStart);

            threadEventHandler = a;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void Start()
        {
            // Calling Start while the thread is running does nothing, so a second call cannot
            // start a second loop.
            if (WorkerThread == null || WorkerThread.IsAlive) return;

            IsStop = false;

            // A thread that has never run is in the Unstarted state and is started as it is. A
            // finished one is replaced, and the new thread runs Run from the top, which resets the
            // count.
            if (WorkerThread.ThreadState == System.Threading.ThreadState.Stopped || WorkerThread.ThreadState == System.Threading.ThreadState.Aborted)
                WorkerThread = new Thread(threadStart);
            //没有启动过,或者已经终止.则.

            WorkerThread.Start();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void Stop() //停止
        {
            if (WorkerThread == null || !WorkerThread.IsAlive) return;

            IsStop = true;
            // The wait is bounded at interval + 100 ms; with interval 500 that is up to 600 ms.
            // Stop returns after that even if the callback is still running, and the thread then
            // ends on its own at the next check.
            WorkerThread.Join(interval + 100);
            System.Diagnostics.Debug.Print(interval + "Thread-Stop: " + WorkerThread.ThreadState.ToString());
        }


        //要求终止线程时使用

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void Abort()
        {
            // This does not call Thread.Abort. It behaves exactly like Stop.
            Stop();  //软终止,让它有机会正常结束.
        }

        /// <summary>
        /// 使线程暂停
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void Pause()
        {
            //挂起线程
            lock (LockObject)
            {
                // The lock makes Pause block until any callback in progress returns, so no
                // callback runs after Pause returns.
                IsWait = true;
            }
        }

        /// <summary>
        /// 使线程恢复
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void Resume()
        {
            lock (LockObject)
            {
                IsWait = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void Run()
        {
            // A local copy is used so that each Start counts down from the full ExecCount.
            ulong execCount=this.ExecCount ;

            switch (ExecMode)
            {
                case ExecModeEnum.Common:

                    // While paused, this loop keeps taking the lock and checking the flag, but
                    // does not call the callback.
                    while (!IsStop)
                    {
                        lock (LockObject)
                        {
                            if (!IsWait)
                                threadEventHandler();
                        }
                    }

                    break;

                case ExecModeEnum.Interval:

                    while (!IsStop)
                    {
                        lock (LockObject)
                        {
                            if (!IsWait)
                                threadEventHandler();
                        }

                        // The flag is checked again before sleeping, so a Stop that arrives during
                        // a callback does not have to wait out a full interval.
                        if (!IsStop)
                            Thread.Sleep(interval);
                    }

                    break;

                case ExecModeEnum.ExecCount:

                    // With count 3, the callback runs three times and then the thread ends by
                    // itself. IsAlive becomes false, so a later Start runs three more calls.
                    while (execCount!=0)
                    {
                        if (IsStop)
                        {
                            break;
                        }
                        else
                        {
                            // 锁定对象确保线程安全，防止死锁
                            lock (LockObject)
                            {
                                if (!IsWait)
                                {
                                    threadEventHandler();

                                    // The count goes down only when the callback actually ran, so
                                    // passes made while paused do not use up any runs.
                                    execCount--;
                                }
                            }
                            
                        }
                    }

                    break;

                case ExecModeEnum.Interval_ExecCount:

                    while (execCount != 0)
                    {
                        if (IsStop)
                        {
                            break;
                        }
                        else
                        {
                            // 锁定对象确保线程安全，防止死锁
                            lock (LockObject)
                            {
                                if (!IsWait)
                                {
                                    threadEventHandler();

                                    execCount--;
                                }
                            }
                        }

                        if (IsStop)
                        {
                            break;
                        }

                        // The sleep follows every pass, including paused passes and the last call.
                        // With count 2 and interval 100 the sequence is call, sleep 100, call,
                        // sleep 100, then exit.
                        Thread.Sleep(interval);
                    }
                    break;
            }
        }
    }
}
