/*
 * Base for typed configuration collections whose entries can be fetched by position or by their
 * name attribute. Because the class redeclares GetEnumerator and lists IEnumerable again, foreach
 * and LINQ go through ConfigElementEnumerator. This includes the Cast call in the name lookup.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Linq;

namespace Velvenor.NetEcm.App.Config
{
    internal class ConfigElementEnumerator<T> : IEnumerator where T : ConfigurationElement, new()
    {
        readonly ConfigElementCollection<T> collection;
        private int index;

        public ConfigElementEnumerator(ConfigElementCollection<T> collection)
        {
            // Starts before the first element, so the first MoveNext moves to index 0.
            index = -1;
            this.collection = collection;
        }

        public object Current
        {
            get { 
                try
                {
                    // An IndexOutOfRangeException from the indexer, as before the first MoveNext,
                    // is rethrown as InvalidOperationException.
                    return collection[index];
                }
                catch (IndexOutOfRangeException)
                {
                    throw new InvalidOperationException();
                }
            }
        }

        public bool MoveNext()
        {
            ++index;
            return (index < collection.Count);
        }

        public void Reset()
        {
            index = -1;
        }

    }

    internal abstract class ConfigElementCollection<T> : ConfigurationElementCollection, IEnumerable where T : ConfigurationElement, new()
    {
        public virtual T this[int index]
        {
            get { return (T)BaseGet(index); }
        }

        public virtual T this[string name]
        {
            get
            {
                // A linear search: entries without a name property give null here and never match,
                // and the first matching entry wins.
                var ret = this.Cast<T>().FirstOrDefault(element => name.Equals(element.ElementInformation.Properties["name"]?.Value));
                if (ret == null)
                {
                    throw new ConfigurationErrorsException(string.Format("entry '{0}' not found", name));
                }

                return ret;
            }
        }

        public virtual new IEnumerator GetEnumerator()
        {
            return new ConfigElementEnumerator<T>(this);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Any element that is not of type T is rejected, and the exception carries the
            // expected type name.
            if (!(element is T))
            {
                throw new InvalidCastException(typeof(T).ToString());
            }
            // one key for each entry: entries with the same values are all kept
            return element.ElementInformation;
        }
    }
}
