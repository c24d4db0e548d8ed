/*
 * Adds an extension that merges one dictionary into another and keeps the existing value whenever
 * a key is already present.
 */
using System;
using System.Collections.Generic;

namespace ExtensionMethods
{
	public static class DictionaryExtensions
	{
		public static void AddRange<T, S>(this Dictionary<T, S> source, Dictionary<T, S> collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("Collection is null");
			}
			
			foreach (var item in collection)
			{
				// Duplicate keys are skipped rather than overwritten, so the merge order decides
				// which entry survives.
				if (!source.ContainsKey(item.Key))
				{
					source.Add(item.Key, item.Value);
				}
			}
		}
	}
}
