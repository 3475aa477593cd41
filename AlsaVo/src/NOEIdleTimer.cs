/*
 * A one-shot timer: the constructor starts a System.Threading.Timer that calls onTimeElapse once
 * after _timeInterval with an Infinite period, and the callback shows a message box from a
 * thread-pool thread. stop suspends the timer, and restart replaces it with a new one using the
 * stored interval.
 */
using System;
using System.Threading;

using System.Windows.Forms;


namespace AlsaVo
{
    public class NOEIdleTimer:NOEObject
    {
        private System.Threading.Timer _timer;
        private int _timeInterval;
        private System.Threading.TimerCallback _timerDelegate;



        protected static void onTimeElapse(Object state)
        {
            MessageBox.Show("Time Elapsed");
        }

        public void stop()
        {
            // Change with Infinite for both values disarms the timer without disposing it, so a
            // later restart can still dispose and replace it.
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void restart()
        {

            // Disposing first keeps the old timer from firing alongside its replacement.
            _timer.Dispose();
          
            _timer = new System.Threading.Timer(_timerDelegate, //TimerCallBack 
                            null,   //state 
                            _timeInterval, //dueTimer 
                            Timeout.Infinite); //period 
        }


        public void restart(int _newTimeInterval)
        {
              _timeInterval=_newTimeInterval;
              restart();
        }


        public NOEIdleTimer(ushort ___OBJECTID, int __timeInterval):base(___OBJECTID)
        {
            _timerDelegate = new TimerCallback(onTimeElapse);
            _timeInterval = __timeInterval;

            _timer = new System.Threading.Timer(_timerDelegate, //TimerCallBack 
                            null,   //state 
                            _timeInterval, //dueTimer 
                            Timeout.Infinite); //period 
        }      

    }
}
