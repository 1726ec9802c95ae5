// Stand-in for the Unity engine: scripts, their messages, coroutines and invokes.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(string methodName)
        {
            PlayerLoop.StartRoutine(this, methodName, (IEnumerator)Send(methodName));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.StartRoutine(this, null, routine);
        }

        public void StopCoroutine(string methodName)
        {
            PlayerLoop.routines.ForEach(r => r.stopped |= r.owner == this && r.name == methodName);
        }

        public void StopAllCoroutines()
        {
            PlayerLoop.routines.ForEach(r => r.stopped |= r.owner == this);
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.invokes.Add(new PlayerLoop.Call { owner = this, name = methodName, due = Time.now + time, repeat = repeatRate });
        }

        public void CancelInvoke()
        {
            PlayerLoop.invokes.RemoveAll(c => c.owner == this);
        }

        public void CancelInvoke(string methodName)
        {
            PlayerLoop.invokes.RemoveAll(c => c.owner == this && c.name == methodName);
        }

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (gameObject.activeInHierarchy)
            {
                Send("OnEnable");
            }
        }

        // Сообщение по имени, закрытое или открытое, в том числе из базового класса
        internal object Send(string message)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                // Only parameterless methods are matched here, unlike Unity, where messages such
                // as OnCollisionEnter can take an argument.
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    // In this stub an exception thrown by the message reaches the caller
                    // unwrapped, while Unity logs it and carries on with the other scripts.
                    return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
            }
            return null;
        }
    }
}
