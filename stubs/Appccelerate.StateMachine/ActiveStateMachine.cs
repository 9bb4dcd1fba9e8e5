// Stand-in for Appccelerate.StateMachine.ActiveStateMachine<TState, TEvent>: a small working replacement
// with only the members MikroCADDevice calls. Fire and FirePriority only queue the event; one background
// worker thread, started by Start, runs the queued events one at a time.
using System;
using System.Collections.Generic;
using System.Threading;
using Appccelerate.StateMachine.Machine.Events;
using Appccelerate.StateMachine.Reports;

namespace Appccelerate.StateMachine
{
    public class ActiveStateMachine<TState, TEvent>
    {
        internal class Transition
        {
            public TState Source, Target;
            public TEvent Event;
            public Action<object> Action;
            public string ActionName;
        }

        readonly string name;
        internal readonly List<Transition> Transitions = new List<Transition>();
        // Events waiting for the worker, with the argument given to Fire; FirePriority puts its event first.
        readonly LinkedList<KeyValuePair<TEvent, object>> queue = new LinkedList<KeyValuePair<TEvent, object>>();
        TState initialState, current;

        public event EventHandler<TransitionEventArgs<TState, TEvent>> TransitionBegin;
        public event EventHandler<TransitionCompletedEventArgs<TState, TEvent>> TransitionCompleted;
        public event EventHandler<TransitionExceptionEventArgs<TState, TEvent>> TransitionExceptionThrown;
        public event EventHandler<TransitionEventArgs<TState, TEvent>> TransitionDeclined;

        public ActiveStateMachine(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Defines a transition: In(state).On(event).Goto(target), optionally followed by Execute(action).
        /// </summary>
        public Syntax In(TState state)
        {
            return new Syntax(this, state);
        }

        public void Initialize(TState initialState)
        {
            this.initialState = current = initialState;
        }

        /// <summary>
        /// Starts the worker thread. It is a background thread, so it does not keep the process alive.
        /// </summary>
        public void Start()
        {
            new Thread(Run) { Name = name, IsBackground = true }.Start();
        }

        public void Fire(TEvent eventId)
        {
            Fire(eventId, null);
        }

        public void Fire(TEvent eventId, object eventArgument)
        {
            Enqueue(eventId, eventArgument, false);
        }

        public void FirePriority(TEvent eventId)
        {
            Enqueue(eventId, null, true);
        }

        void Enqueue(TEvent eventId, object eventArgument, bool first)
        {
            var item = new KeyValuePair<TEvent, object>(eventId, eventArgument);
            lock (queue)
            {
                if (first)
                    queue.AddFirst(item);
                else
                    queue.AddLast(item);
                Monitor.Pulse(queue);
            }
        }

        public void Report(YEdStateMachineReportGenerator<TState, TEvent> reportGenerator)
        {
            reportGenerator.Report(name, Transitions, initialState);
        }

        /// <summary>
        /// The worker: takes the first queued event and runs its transition from the current state. Events
        /// fired by an action are queued and so run after the transition has completed.
        /// </summary>
        void Run()
        {
            while (true)
            {
                KeyValuePair<TEvent, object> item;
                lock (queue)
                {
                    while (queue.Count == 0)
                        Monitor.Wait(queue);
                    item = queue.First.Value;
                    queue.RemoveFirst();
                }
                TState source = current;
                try
                {
                    Transition t = Transitions.Find(x => Equals(x.Source, source) && Equals(x.Event, item.Key));
                    if (t == null)
                    {
                        TransitionDeclined?.Invoke(this, new TransitionEventArgs<TState, TEvent>(source, item.Key));
                        continue;
                    }
                    TransitionBegin?.Invoke(this, new TransitionEventArgs<TState, TEvent>(source, item.Key));
                    t.Action?.Invoke(item.Value);
                    // After an exception in the action the machine stays in the source state.
                    current = t.Target;
                    TransitionCompleted?.Invoke(this, new TransitionCompletedEventArgs<TState, TEvent>(source, item.Key, current));
                }
                catch (Exception)
                {
                    TransitionExceptionThrown?.Invoke(this, new TransitionExceptionEventArgs<TState, TEvent>(source, item.Key));
                }
            }
        }

        public class Syntax
        {
            readonly ActiveStateMachine<TState, TEvent> machine;
            readonly Transition transition = new Transition();

            internal Syntax(ActiveStateMachine<TState, TEvent> machine, TState source)
            {
                this.machine = machine;
                transition.Source = source;
            }

            public Syntax On(TEvent eventId)
            {
                transition.Event = eventId;
                return this;
            }

            public Syntax Goto(TState target)
            {
                transition.Target = target;
                machine.Transitions.Add(transition);
                return this;
            }

            public Syntax Execute(Action action)
            {
                transition.Action = argument => action();
                transition.ActionName = action.Method.Name;
                return this;
            }

            /// <summary>
            /// An action that receives the argument given to Fire(event, argument).
            /// </summary>
            public Syntax Execute<T>(Action<T> action)
            {
                transition.Action = argument => action((T)argument);
                transition.ActionName = action.Method.Name;
                return this;
            }
        }
    }
}
