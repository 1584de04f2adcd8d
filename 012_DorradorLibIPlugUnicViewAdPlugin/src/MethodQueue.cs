/*
 * Wraps a non-generic Queue of Action delegates handed out first-in, first-out; check IsEmpty
 * before Pop, because Dequeue throws on an empty queue.
 */
using System;
using System.Collections;

namespace Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal
{
    public class MethodQueue
    {
        private readonly Queue _methodQueue = new Queue();

        public MethodQueue() {_methodQueue = new Queue();}

        public bool IsEmpty {get {return _methodQueue.Count == 0;}}
        /// <summary>
        /// Delegates compare equal by method and target, not by reference.
        /// </summary>
        public bool Contains(Action action) {return _methodQueue.Contains(action);}
        public Action Pop() {return _methodQueue.Dequeue() as Action;}
        public void Add(Action action) {_methodQueue.Enqueue(action);}
    }
}
