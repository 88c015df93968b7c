using System.Collections.Generic;
using System.Linq;
using PrideLor.SharedInterface;
using PrideLor.Utility;
using XEP_Prism.Interfaces;

namespace XEP_Prism.Manager
{
    /// <summary>
    /// Items keyed by integer; new items are made by the resolver it is given.
    /// </summary>
    public class XEP_DictionaryManager<T> : IXEP_DictionaryManager<T> where T : class
    {
        protected readonly IXEP_Resolver<T> m_resolver;

        public XEP_DictionaryManager(IXEP_Resolver<T> resolver)
        {
            m_resolver = resolver;
            Items = new Dictionary<int, T>();
        }

        public IDictionary<int, T> Items { get; private set; }

        public virtual void Clear()
        {
            Items.Clear();
        }

        public T Resolve()
        {
            return m_resolver.Resolve();
        }

        /// <summary>
        /// The items as key:item pairs separated by '|'.
        /// </summary>
        public override string ToString()
        {
            return string.Join("|", Items.Select(item => item.Key + ":" + item.Value));
        }
    }

    /// <summary>
    /// A dictionary manager that carries an ID of its own.
    /// </summary>
    public class XEP_ManagerWithID<T> : XEP_DictionaryManager<T>, IXEP_IHaveID where T : class
    {
        public XEP_ManagerWithID(IXEP_Resolver<T> resolver) : base(resolver)
        {
        }

        public int ID { get; set; }
    }
}
