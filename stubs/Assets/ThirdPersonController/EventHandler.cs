// Stands in for the Opsive Third Person Controller event bus: handlers are kept per object and
// event name, and executing an event calls the handlers registered for it.
using System;
using System.Collections.Generic;

namespace Opsive.ThirdPersonController
{
    public static class EventHandler
    {
        private static Dictionary<Tuple<object, string>, Delegate> s_Handlers = new Dictionary<Tuple<object, string>, Delegate>();

        public static void RegisterEvent(object obj, string name, Action handler)
        {
            Add(obj, name, handler);
        }

        public static void RegisterEvent<T>(object obj, string name, Action<T> handler)
        {
            Add(obj, name, handler);
        }

        public static void ExecuteEvent(object obj, string name)
        {
            Action handler = Find(obj, name) as Action;
            if (handler != null)
                handler();
        }

        public static void ExecuteEvent<T>(object obj, string name, T arg)
        {
            Action<T> handler = Find(obj, name) as Action<T>;
            if (handler != null)
                handler(arg);
        }

        private static void Add(object obj, string name, Delegate handler)
        {
            s_Handlers[Tuple.Create(obj, name)] = Delegate.Combine(Find(obj, name), handler);
        }

        private static Delegate Find(object obj, string name)
        {
            Delegate handlers;
            s_Handlers.TryGetValue(Tuple.Create(obj, name), out handlers);
            return handlers;
        }
    }
}
