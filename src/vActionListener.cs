/*
 * Abstract base for components with empty, overridable collider enter, stay and exit handlers,
 * plus an event that passes a vTriggerGenericAction.
 */
using System;
using Invector;
using UnityEngine;
using UnityEngine.Events;

public abstract class vActionListener : vMonoBehaviour
{
    /// <summary>
    /// Non-generic subclass so Unity can serialize the generic UnityEvent.
    /// </summary>
    [Serializable]
    public class vOnActionHandle : UnityEvent<vTriggerGenericAction>
    {
    }
    public bool actionEnter;
    public bool actionStay;
    public bool actionExit;
    [HideInInspector]
    public vOnActionHandle OnDoAction;

    public virtual void OnActionEnter(Collider other)
    {
    }

    public virtual void OnActionExit(Collider other)
    {
    }

    public virtual void OnActionStay(Collider other)
    {
    }
}
