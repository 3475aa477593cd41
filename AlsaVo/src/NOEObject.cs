using System;

namespace AlsaVo
{
    /// <summary>
    /// Base of every NOE object the call server creates; it is known to NOEManager by its object id.
    /// </summary>
    public class NOEObject : IDisposable
    {
        protected ushort _objectid;

        public ushort objectid
        {
            get { return _objectid; }
        }

        /// <summary>
        /// Takes the object out of the objects table, so its id can be created again.
        /// </summary>
        public virtual void Dispose()
        {
            if (NOEManager.objects[_objectid] == this)
                NOEManager.objects.Remove(_objectid);
        }

        public NOEObject(ushort ___OBJECTID)
        {
            _objectid = ___OBJECTID;
        }
    }
}
