// Stand-in for the PlayMaker state machine plug-in (HutongGames.PlayMaker and the PlayMakerFSM
// component): states that hold actions, transitions on event names that the host builds with
// AddState/AddTransition/AddGlobalTransition, the first state entered on Start, OnEnter/OnUpdate/
// OnExit on the actions, Finish() raising FINISHED once every action of the state finished.
// An event raised inside OnEnter or OnUpdate is taken after that call returns (the state's
// remaining actions are skipped); one sent before Start waits until the start state is entered;
// an event no transition names does nothing. The graph lives in [Serializable] classes held in
// public fields, so Instantiate gives each copy its own graph and actions; the run state is private.
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    /// <summary>An event name, as actions hold it in public fields.</summary>
    [Serializable]
    public class FsmEvent
    {
        public string name;

        // Parameterless, so the engine's copier can make one for a copied action.
        public FsmEvent()
        {
        }

        public FsmEvent(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    /// <summary>One action of a state. Subclasses override OnEnter/OnUpdate/OnExit.</summary>
    [Serializable]
    public abstract class FsmStateAction
    {
        private Fsm fsm;
        private bool finished;

        public Fsm Fsm
        {
            get { return fsm; }
            internal set { fsm = value; }
        }

        internal bool Finished
        {
            get { return finished; }
            set { finished = value; }
        }

        public virtual void OnEnter()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnExit()
        {
        }

        /// <summary>This action has done its work: it gets no more OnUpdate in this state.</summary>
        public void Finish()
        {
            finished = true;
        }
    }

    /// <summary>A named state and its actions, in the order they run.</summary>
    [Serializable]
    public class FsmState
    {
        public string name;
        public FsmStateAction[] actions;
    }

    /// <summary>An event that leads from a state (or from any state, when fromState is null) to a state.</summary>
    [Serializable]
    public class FsmTransition
    {
        public string fromState;
        public string eventName;
        public string toState;
    }

    /// <summary>The running machine of one PlayMakerFSM: its active state and the events waiting.</summary>
    public class Fsm
    {
        public const string FinishedEvent = "FINISHED";

        // A chain of transitions longer than this in one go is taken as an endless loop.
        private const int MaxTransitions = 1000;

        private readonly PlayMakerFSM owner;
        private bool started;
        private FsmState activeState;
        private readonly List<FsmStateAction> entered = new List<FsmStateAction>();
        private bool finishedRaised;
        private readonly List<string> waiting = new List<string>();
        private string raised;
        private int callDepth;
        private bool exiting;

        internal Fsm(PlayMakerFSM owner)
        {
            this.owner = owner;
        }

        /// <summary>The GameObject the PlayMakerFSM is on.</summary>
        public GameObject GameObject
        {
            get { return owner.gameObject; }
        }

        internal string ActiveStateName
        {
            get { return activeState == null ? null : activeState.name; }
        }

        public void Event(FsmEvent fsmEvent)
        {
            if (fsmEvent == null)
            {
                return;
            }
            Event(fsmEvent.Name);
        }

        public void Event(string fsmEventName)
        {
            if (string.IsNullOrEmpty(fsmEventName))
            {
                return;
            }
            if (!started)
            {
                waiting.Add(fsmEventName);
                return;
            }
            if (exiting)
            {
                // Raised by an OnExit on the way out: the machine is already leaving that state.
                return;
            }
            if (callDepth > 0)
            {
                // Raised inside an action's OnEnter/OnUpdate: taken once that call returns (the first
                // one raised wins). An event no transition names is no event at all.
                if (raised == null && owner.HasTransition(ActiveStateName, fsmEventName))
                {
                    raised = fsmEventName;
                }
                return;
            }
            Take(fsmEventName);
        }

        internal void Start()
        {
            if (started)
            {
                return;
            }
            started = true;
            if (owner.states == null || owner.states.Count == 0)
            {
                waiting.Clear();
                return;
            }
            string next = EnterState(owner.states[0]);
            if (next != null)
            {
                Take(next);
            }
            while (waiting.Count > 0)
            {
                string e = waiting[0];
                waiting.RemoveAt(0);
                Event(e);
            }
        }

        internal void Update()
        {
            if (!started || activeState == null)
            {
                return;
            }
            FsmState state = activeState;
            FsmStateAction[] running = entered.ToArray();
            for (int i = 0; i < running.Length; i++)
            {
                FsmStateAction action = running[i];
                if (action.Finished)
                {
                    continue;
                }
                callDepth++;
                try
                {
                    action.OnUpdate();
                }
                finally
                {
                    callDepth--;
                }
                if (raised != null)
                {
                    string e = raised;
                    raised = null;
                    Take(e);
                    return;
                }
                if (activeState != state)
                {
                    return;
                }
            }
            string next = CheckFinished();
            if (next != null)
            {
                Take(next);
            }
        }

        // Follows the transition for eventName from the active state, and the events the states
        // entered on the way raise, until one raises none.
        private void Take(string eventName)
        {
            int count = 0;
            while (eventName != null)
            {
                FsmState target = owner.FindTarget(ActiveStateName, eventName);
                if (target == null)
                {
                    return;
                }
                count++;
                if (count > MaxTransitions)
                {
                    Debug.LogError("PlayMakerFSM on " + GameObject.name + ": more than " + MaxTransitions +
                        " transitions in one go, stopped in state " + ActiveStateName);
                    return;
                }
                ExitState();
                eventName = EnterState(target);
            }
        }

        private void ExitState()
        {
            FsmStateAction[] leaving = entered.ToArray();
            entered.Clear();
            raised = null;
            exiting = true;
            try
            {
                for (int i = 0; i < leaving.Length; i++)
                {
                    leaving[i].OnExit();
                }
            }
            finally
            {
                exiting = false;
            }
        }

        // Enters the state and returns the event to take next (one raised by an action, or FINISHED),
        // or null.
        private string EnterState(FsmState state)
        {
            activeState = state;
            entered.Clear();
            finishedRaised = false;
            raised = null;
            FsmStateAction[] actions = state.actions ?? new FsmStateAction[0];
            for (int i = 0; i < actions.Length; i++)
            {
                FsmStateAction action = actions[i];
                if (action == null)
                {
                    continue;
                }
                action.Fsm = this;
                action.Finished = false;
                entered.Add(action);
                callDepth++;
                try
                {
                    action.OnEnter();
                }
                finally
                {
                    callDepth--;
                }
                if (raised != null)
                {
                    string e = raised;
                    raised = null;
                    return e;
                }
            }
            return CheckFinished();
        }

        private string CheckFinished()
        {
            if (finishedRaised)
            {
                return null;
            }
            for (int i = 0; i < entered.Count; i++)
            {
                if (!entered[i].Finished)
                {
                    return null;
                }
            }
            finishedRaised = true;
            return FinishedEvent;
        }
    }
}

/// <summary>The state machine component. The host builds its graph; Start enters the first state.</summary>
public class PlayMakerFSM : MonoBehaviour
{
    public List<FsmState> states = new List<FsmState>();
    public List<FsmTransition> transitions = new List<FsmTransition>();

    private Fsm fsm;

    private Fsm Machine
    {
        get
        {
            if (fsm == null)
            {
                fsm = new Fsm(this);
            }
            return fsm;
        }
    }

    /// <summary>Adds a state holding these actions. The first state added is the start state.</summary>
    public void AddState(string name, params FsmStateAction[] actions)
    {
        if (FindState(name) != null)
        {
            throw new ArgumentException("PlayMakerFSM: state " + name + " is already defined");
        }
        FsmState state = new FsmState();
        state.name = name;
        state.actions = actions ?? new FsmStateAction[0];
        states.Add(state);
    }

    /// <summary>In state 'from', the event 'eventName' leads to state 'to'.</summary>
    public void AddTransition(string from, string eventName, string to)
    {
        FsmTransition transition = new FsmTransition();
        transition.fromState = from;
        transition.eventName = eventName;
        transition.toState = to;
        transitions.Add(transition);
    }

    /// <summary>In any state, the event 'eventName' leads to state 'to'.</summary>
    public void AddGlobalTransition(string eventName, string to)
    {
        AddTransition(null, eventName, to);
    }

    /// <summary>The name of the active state; null before Start.</summary>
    public string ActiveStateName
    {
        get { return fsm == null ? null : fsm.ActiveStateName; }
    }

    public void SendEvent(string eventName)
    {
        Machine.Event(eventName);
    }

    void Start()
    {
        Machine.Start();
    }

    void Update()
    {
        Machine.Update();
    }

    internal FsmState FindState(string name)
    {
        if (states == null)
        {
            return null;
        }
        for (int i = 0; i < states.Count; i++)
        {
            if (states[i] != null && states[i].name == name)
            {
                return states[i];
            }
        }
        return null;
    }

    internal bool HasTransition(string fromState, string eventName)
    {
        return FindTransition(fromState, eventName) != null;
    }

    // The state's own transition for the event wins over a global one; null when none is defined.
    internal FsmState FindTarget(string fromState, string eventName)
    {
        FsmTransition found = FindTransition(fromState, eventName);
        if (found == null)
        {
            return null;
        }
        FsmState target = FindState(found.toState);
        if (target == null)
        {
            Debug.LogError("PlayMakerFSM on " + gameObject.name + ": event " + eventName + " leads to undefined state " + found.toState);
        }
        return target;
    }

    private FsmTransition FindTransition(string fromState, string eventName)
    {
        if (transitions == null)
        {
            return null;
        }
        FsmTransition found = null;
        for (int i = 0; i < transitions.Count; i++)
        {
            FsmTransition t = transitions[i];
            if (t == null || t.eventName != eventName)
            {
                continue;
            }
            if (t.fromState != null && t.fromState == fromState)
            {
                found = t;
                break;
            }
            if (t.fromState == null && found == null)
            {
                found = t;
            }
        }
        return found;
    }
}
