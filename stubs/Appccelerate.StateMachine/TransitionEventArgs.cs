// Stand-in for the event arguments of Appccelerate.StateMachine's transition events (only what
// MikroCADDevice reads: StateId, EventId, NewStateId and the text of ToString).
using System;

namespace Appccelerate.StateMachine.Machine.Events
{
    public class TransitionEventArgs<TState, TEvent> : EventArgs
    {
        public TransitionEventArgs(TState stateId, TEvent eventId)
        {
            StateId = stateId;
            EventId = eventId;
        }

        public TState StateId { get; private set; }
        public TEvent EventId { get; private set; }

        public override string ToString()
        {
            return "state " + StateId + ", event " + EventId;
        }
    }

    public class TransitionCompletedEventArgs<TState, TEvent> : TransitionEventArgs<TState, TEvent>
    {
        public TransitionCompletedEventArgs(TState stateId, TEvent eventId, TState newStateId)
            : base(stateId, eventId)
        {
            NewStateId = newStateId;
        }

        public TState NewStateId { get; private set; }

        public override string ToString()
        {
            return base.ToString() + ", new state " + NewStateId;
        }
    }

    /// <summary>
    /// Unlike Appccelerate's class, which also carries the exception the transition threw, this
    /// stub has no Exception property.
    /// </summary>
    public class TransitionExceptionEventArgs<TState, TEvent> : TransitionEventArgs<TState, TEvent>
    {
        public TransitionExceptionEventArgs(TState stateId, TEvent eventId)
            : base(stateId, eventId)
        {
        }
    }
}
