// SendMessage, BroadcastMessage, Invoke and the life-cycle calls find their methods by name, as Unity does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Hosting
{
    public static class Messages
    {
        static readonly Dictionary<string, MethodInfo> s_Cache = new Dictionary<string, MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // The method of that name taking no parameter (arity 0) or one (arity 1); with arity -1 either, one first.
        public static MethodInfo Find(Type type, string name, int arity)
        {
            string key = type.FullName + "|" + name + "|" + arity;
            MethodInfo found;
            if (s_Cache.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(Component) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name != name || m.IsGenericMethod)
                    {
                        continue;
                    }
                    int n = m.GetParameters().Length;
                    if (n == arity || (arity < 0 && n <= 1))
                    {
                        if (found == null || n > found.GetParameters().Length)
                        {
                            found = m;
                        }
                    }
                }
            }
            s_Cache[key] = found;
            return found;
        }

        public static bool Send(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.m_Destroyed)
                {
                    continue;
                }
                MethodInfo m = Find(c.GetType(), name, -1);
                // as in Unity, a value the one-parameter overload cannot take goes to the overload without one
                if (m != null && value != null && m.GetParameters().Length == 1 && !Fits(m.GetParameters()[0].ParameterType, value))
                {
                    m = Find(c.GetType(), name, 0) ?? m;
                }
                if (m != null)
                {
                    received = true;
                    // a method that is a coroutine is started, as in Unity
                    System.Collections.IEnumerator routine = EngineLoop.Invoke(c, m, Args(m, value)) as System.Collections.IEnumerator;
                    if (routine != null)
                    {
                        ((MonoBehaviour)c).StartCoroutine(routine);
                    }
                }
            }
            return received;
        }

        public static object Call(MonoBehaviour target, string name, object value)
        {
            MethodInfo m = Find(target.GetType(), name, -1);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + name + " couldn't be called.");
                return null;
            }
            return EngineLoop.Invoke(target, m, Args(m, value));
        }

        static bool Fits(Type pt, object value)
        {
            return pt.IsInstanceOfType(value) || (value is IConvertible && typeof(IConvertible).IsAssignableFrom(pt));
        }

        static object[] Args(MethodInfo m, object value)
        {
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 0)
            {
                return null;
            }
            Type pt = ps[0].ParameterType;
            if (value == null)
            {
                return new object[] { pt.IsValueType ? Activator.CreateInstance(pt) : null };
            }
            if (!pt.IsInstanceOfType(value) && value is IConvertible && typeof(IConvertible).IsAssignableFrom(pt))
            {
                value = Convert.ChangeType(value, pt);
            }
            return new object[] { value };
        }
    }
}
