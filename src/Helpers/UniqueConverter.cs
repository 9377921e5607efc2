/*
 * Caches one value per key, creating it on first request through the supplied factory and
 * returning that same instance on later requests.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public class UniqueConverter<TKey, TValue> {
		readonly Func<TKey, TValue> create;
		readonly Dictionary<TKey, TValue> values = new Dictionary<TKey, TValue>();

		public UniqueConverter(Func<TKey, TValue> create) {
			this.create = create;
		}
		public TValue Convert(TKey key) {
			TValue value;
			if(!values.TryGetValue(key, out value)) {
				value = create(key);
				values.Add(key, value);
			}
			return value;
		}
		/// <summary>
		/// Removes the key and returns its cached value, or the default of TValue when the key is
		/// absent, so the next Convert for that key calls the factory again.
		/// </summary>
		public TValue Release(TKey key) {
			TValue value;
			if(values.TryGetValue(key, out value))
				values.Remove(key);
			return value;
		}
	}
}
