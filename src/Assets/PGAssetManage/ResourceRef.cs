/*
 * Holds a loaded Unity object with its path, error code and reference count, which only subclasses
 * can fill in, since the constructor is protected. SetEventListener calls a late listener at once
 * if loading has already ended; otherwise the listener waits for a subclass to call
 * RaiseReadyEvent.
 */
using System;
using UnityEngine;

public class ResourceRefAsyn
{
    public ResourceRef _resourceRef;

    public ResourceRefAsyn()
    {

    }
}

public class ResourceRef
{
    public class ResEventArgs : EventArgs
    {
        public bool Success;
        public ResEventArgs(bool _Success)
        {
            Success = _Success;
        }
    }

    protected string m_strPath;
    protected UnityEngine.Object m_iObject;
    protected int m_nError;
    protected int m_nRef;

    protected event EventHandler<ResEventArgs> EventReady;

    protected ResourceRef()
    {
        
    }

    public UnityEngine.Object resource
    {
        get { return m_iObject; }
    }
    public int error
    {
        get { return m_nError; }
    }

    public string path
    {
        get { return m_strPath; }
    }

    public void Release()
    {
        // Only lowers the count; nothing here unloads the object.
        m_nRef--;
    }

    public void SetEventListener(EventHandler<ResEventArgs> evtListener)
    {
        EventReady += evtListener;

        // Both checks run, so a ref holding an object and a nonzero error calls the listener
        // twice, first with true, then false.
        if (m_iObject != null)
        {
            evtListener(this, new ResEventArgs(true));
        }

        if (m_nError != 0)
        {
            evtListener(this, new ResEventArgs(false));
        }
    }

    protected void RaiseReadyEvent(bool _Success)
    {
        // Null when no listener has subscribed.
        if (EventReady != null)
        {
            EventReady(this, new ResEventArgs(_Success));
        }
    }
}
