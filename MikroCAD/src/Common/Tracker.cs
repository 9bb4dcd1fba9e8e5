/*
 * Times and reports method calls through using blocks. Constructing a Tracker inside a method
 * finds that method on the call stack and raises OnEnterEvent with its name and argument values;
 * disposing the Tracker raises OnExitEvent with the elapsed time. TrackerBase handles the stack
 * walk and makes sure the exit runs once, through Dispose or the finalizer. Tracker supplies the
 * message text and the timing. The events are static, so one subscriber sees trackers from all
 * threads.
 */
namespace Common
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Reflection;

    public abstract class TrackerBase : IDisposable
    {
        protected bool _Disposed;
        protected MethodBase _CurrentMethod;
        protected object[] _ParameterList;

        /// <summary>
        /// The walk starts at frame 1 and skips each frame whose method belongs to TrackerBase or a
        /// subclass. This passes over the constructors of derived trackers, so _CurrentMethod lands
        /// on the method that created the tracker. OnEnter is a virtual call made from this
        /// constructor, so an override runs before the derived constructor body and can rely only
        /// on the fields set here.
        /// </summary>
        protected TrackerBase(params object[] parameterList)
        {
            _ParameterList = parameterList;

            // set current method to the declaring method of the tracker, not the tracker itself
            int i = 0;
            while (_CurrentMethod == null || _CurrentMethod.DeclaringType == typeof(TrackerBase) || _CurrentMethod.DeclaringType.IsSubclassOf(typeof(TrackerBase)))
            {
                i++;
                try
                {
                    _CurrentMethod = new StackFrame(i).GetMethod();
                }
                catch
                {
                    break;
                }
            }
            OnEnter();
        }

        protected virtual void OnEnter()
        {
        }

        protected virtual void OnExit()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// _Disposed makes OnExit run once. If Dispose is never called, the finalizer runs OnExit
        /// later, so the measured time then includes the wait for garbage collection.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                _Disposed = true;
                OnExit();
            }
        }

        ~TrackerBase()
        {
            Dispose(false);
        }
    }

    public class Tracker : TrackerBase
    {
        public class TrackerEnterArgs : EventArgs
        {
            public MethodBase Method;
            public string Message;
            public TrackerEnterArgs(MethodBase method, string message) { Message = message; Method = method; }
        }

        public class TrackerExitArgs : EventArgs
        {
            public MethodBase Method;
            public string Message;
            public TimeSpan Time;
            public TrackerExitArgs(MethodBase method, string message, TimeSpan time) { Message = message; Method = method; Time = time; }
        }

        private DateTime _StartTime;

        public Tracker(params object[] parameterList)
            : base(parameterList)
        { }

        public static event EventHandler<TrackerEnterArgs> OnEnterEvent;

        /// <summary>
        /// Builds call text such as Foo(x="5", list="1,2").
        /// </summary>
        protected override void OnEnter()
        {
            // build tracking message...
            string message = _CurrentMethod.Name + "(";

           
            // out parameters get no argument at construction, so only the other parameters are
            // counted. Values are listed only when exactly that many arguments were passed;
            // otherwise the text is just Name().
            ParameterInfo[] parameterInfo = _CurrentMethod.GetParameters();
            int paramCount = 0;
            for (int i = 0; i < parameterInfo.Length; i++)
            {
                if (!parameterInfo[i].IsOut)
                    paramCount++;
            }

            if (_ParameterList != null && _ParameterList.Length == paramCount)
            {
                bool first = true;
                // Counts the arguments separately, since out parameters have none.
                int arg = 0;
                for (int i = 0; i < parameterInfo.Length; i++)
                {
                    if (!parameterInfo[i].IsOut)
                    {
                        if (!first) 
                            message += ", ";

                        string value = string.Empty;
                        // A collection is written as its elements joined by commas, with null
                        // elements shown as null. A string is not an ICollection, so it goes
                        // through ToString.
                        if (_ParameterList[arg] is ICollection)
                        {
                            bool firstElement = true;
                            foreach (var o in (_ParameterList[arg] as ICollection))
                            {
                                if (!firstElement)
                                    value += ",";
                                value += o != null ? o.ToString() : "null";
                                firstElement = false;
                            }
                        }
                        else if (_ParameterList[arg] == null)
                        {
                            value = "null";
                        }
                        else
                        {
                            value = _ParameterList[arg].ToString();
                        }

                        message += parameterInfo[i].Name + "=\"" + value + "\"";
                        first = false;
                        arg++;
                    }
                }
            }
            message += ")";

            // fire enter event and start timer...
            var theEvent = Tracker.OnEnterEvent;
            // The check uses a local copy of the event, so a handler removed on another thread
            // cannot make it null between the check and the call.
            if (theEvent != null)
            {
                theEvent(this, new TrackerEnterArgs(_CurrentMethod, message));
            }
            // The timer starts after the enter handlers return, so their time is not counted.
            _StartTime = DateTime.Now;
        }

        public static event EventHandler<TrackerExitArgs> OnExitEvent;

        protected override void OnExit()
        {
            // Elapsed time is wall-clock time from DateTime.Now, so a change to the system clock
            // during the call affects it.
            TimeSpan time = DateTime.Now - _StartTime;
            string message = string.Format("{0} completed in {1} ms.", _CurrentMethod.Name, time.TotalMilliseconds.ToString());

            var theEvent = Tracker.OnExitEvent;
            if (theEvent != null)
            {
                theEvent(this, new TrackerExitArgs(_CurrentMethod, message, time));
            }
        }
    }
}
