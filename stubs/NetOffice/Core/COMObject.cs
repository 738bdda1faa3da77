// Stand-in for the NetOffice Office wrapper: base of every wrapped object. Office is the host program and
// is not here, so each object keeps its state in memory. Wrapping another stand-in object (new X(parent, proxy))
// shares that object's state, as two wrappers of one COM proxy would.
using System;
using System.Collections.Generic;

namespace NetOffice
{
    public partial class COMObject : ICOMObject
    {
        private Dictionary<string, object> _state;
        private object _underlying;

        public COMObject()
        {
            _state = new Dictionary<string, object>();
            _underlying = this;
        }

        public COMObject(ICOMObject parentObject, object comProxy)
        {
            ParentObject = parentObject;
            COMObject other = comProxy as COMObject;
            if (other != null)
            {
                _state = other._state;
                _underlying = other._underlying;
            }
            else
            {
                _state = new Dictionary<string, object>();
                _underlying = comProxy ?? this;
            }
        }

        public object UnderlyingObject { get { return _underlying; } }

        public ICOMObject ParentObject { get; private set; }

        public bool IsDisposed { get; private set; }

        protected T Get<T>(string name)
        {
            object value;
            return _state.TryGetValue(name, out value) && value is T ? (T)value : default(T);
        }

        protected T GetOrCreate<T>(string name, Func<T> create)
        {
            object value;
            if (!_state.TryGetValue(name, out value) || !(value is T))
            {
                value = create();
                _state[name] = value;
            }
            return (T)value;
        }

        protected void Set(string name, object value)
        {
            _state[name] = value;
        }

        protected void AddHandler(string name, Delegate handler)
        {
            Set(name, Delegate.Combine(Get<Delegate>(name), handler));
        }

        protected void RemoveHandler(string name, Delegate handler)
        {
            Set(name, Delegate.Remove(Get<Delegate>(name), handler));
        }

        protected void Raise(string name, params object[] args)
        {
            Delegate handler = Get<Delegate>(name);
            if (handler != null)
                handler.DynamicInvoke(args);
        }

        public override bool Equals(object obj)
        {
            COMObject other = obj as COMObject;
            return other != null ? ReferenceEquals(other._state, _state) : base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return _state.GetHashCode();
        }

        public void DisposeChildInstances()
        {
        }

        public void Dispose(bool disposeEventBinding)
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            IsDisposed = true;
        }
    }
}
