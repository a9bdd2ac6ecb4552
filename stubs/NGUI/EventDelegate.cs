// Replacement for NGUI: EventDelegate, a callback stored as a target object and a method name (or a plain delegate).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] private MonoBehaviour mTarget;
    [SerializeField] private string mMethodName;
    [SerializeField] private Parameter[] mParameters;
    private Callback mCachedCallback;

    /// <summary>An argument of the method, set in the inspector: an object (a GameObject stands for its component of the argument's type).</summary>
    [Serializable]
    public class Parameter
    {
        public UnityEngine.Object obj;
        public string field;

        public Parameter()
        {
        }

        public Parameter(UnityEngine.Object obj, string field)
        {
            this.obj = obj;
            this.field = field;
        }

        /// <summary>
        /// The field name is not used in this stub, which passes the object itself, its GameObject,
        /// or that GameObject's component of the expected type; in NGUI, a parameter whose field is
        /// set gives the value of that field or property of obj.
        /// </summary>
        public object GetValue(Type expectedType)
        {
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go == null && comp != null && (expectedType == typeof(GameObject) || typeof(Component).IsAssignableFrom(expectedType)))
            {
                go = comp.gameObject;
            }
            if (go != null && expectedType != typeof(GameObject) && typeof(Component).IsAssignableFrom(expectedType))
            {
                return go.GetComponent(expectedType);
            }
            return go != null && expectedType == typeof(GameObject) ? go : (object)obj;
        }
    }

    public EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        Set(call);
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        Set(target, methodName);
    }

    public void Set(Callback call)
    {
        mCachedCallback = call;
        MonoBehaviour mb = call != null ? call.Target as MonoBehaviour : null;
        mTarget = mb;
        mMethodName = call != null ? call.Method.Name : null;
    }

    public void Set(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
        mCachedCallback = null;
    }

    /// <summary>Calls the delegate; returns false when there is nothing to call.</summary>
    public bool Execute()
    {
        if (mCachedCallback != null)
        {
            mCachedCallback();
            return true;
        }
        if (mTarget == null || string.IsNullOrEmpty(mMethodName))
        {
            return false;
        }
        MethodInfo method = FindMethod(mTarget.GetType(), mMethodName);
        if (method == null)
        {
            Debug.LogError("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName);
            return false;
        }
        ParameterInfo[] ps = method.GetParameters();
        object[] args = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
        {
            if (mParameters != null && i < mParameters.Length && mParameters[i] != null)
            {
                args[i] = mParameters[i].GetValue(ps[i].ParameterType);
                continue;
            }
            args[i] = ps[i].HasDefaultValue ? ps[i].DefaultValue
                : (ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null);
        }
        method.Invoke(mTarget, args);
        return true;
    }

    private static MethodInfo FindMethod(Type type, string name)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = type; t != null; t = t.BaseType)
        {
            MethodInfo best = null;
            foreach (MethodInfo m in t.GetMethods(flags))
            {
                if (m.Name != name)
                {
                    continue;
                }
                if (m.GetParameters().Length == 0)
                {
                    return m;
                }
                if (best == null)
                {
                    best = m;
                }
            }
            if (best != null)
            {
                return best;
            }
        }
        return null;
    }

    public override string ToString()
    {
        if (mTarget != null)
        {
            return mTarget.GetType().Name + "/" + mMethodName;
        }
        return mMethodName ?? "[delegate]";
    }

    /// <summary>Executes every delegate of the list (in order).</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        // Copy, since a callback may change the list.
        EventDelegate[] copy = list.ToArray();
        foreach (EventDelegate del in copy)
        {
            if (del != null)
            {
                del.Execute();
            }
        }
    }
}
