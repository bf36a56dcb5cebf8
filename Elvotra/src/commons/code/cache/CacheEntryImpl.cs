using System;
namespace Elvotra.commons.code.cache
{	
	/**
	 * A CacheEntry specifies entry for data to be cached in a <link>Cache</link>
	 */
	public class CacheEntryImpl:CacheEntry
	{
		private Object key;
		private Object element;
		private DateTime lastUsedTime;
		private int usageCount=0;
		private DateTime entryTime;
		/**
		 * Default constructor.  Takes a key and a element to cache.
		 * Stamps entryTime, lastUsedTime, and usageCount.
		 */
		public CacheEntryImpl(Object key, Object val)
		{
			// A new entry counts as one use. Its last-used time equals its entry time until
			// accessed() is called.
			this.key=key;
			element=val;
			entryTime=DateTime.Now;
			lastUsedTime=entryTime;
			usageCount=1;
		}
		/**
		 * Hands back the element for the cached item.	
		 */
		public Object getElement()
		{
			return element;
		}
		/**
		 * Stamps the time this method was called and increments the usage count by 1.
		 * Call this method anytime you use the element.
		 */
		public void accessed()
		{
			// Under default unchecked arithmetic, usageCount wraps negative past int.MaxValue.
			lastUsedTime=DateTime.Now;
			usageCount++;
		}
		/**
		 * Return the key associated with this entry
		 */
		public Object getKey()
		{
			return key;
		}
		public DateTime getLastUsedTime()
		{
			return lastUsedTime;
		}

		public int getUsageCount()
		{
			return usageCount;
		}

		public DateTime getEntryTime()
		{
			return entryTime;
		}
	}
}
