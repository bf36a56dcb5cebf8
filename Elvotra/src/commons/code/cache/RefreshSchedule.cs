/*
 * Implements RefreshPolicy for a cache with a refresh frequency and time; the frequency
 * constructor stores the frequency and leaves the time at DateTime's default.
 */
using System;
using Elvotra.commons.model;

namespace Elvotra.commons.code.cache
{
	public class RefreshSchedule :RefreshPolicy{
		private int frequency=0;
		private DateTime refreshTime;
		public RefreshSchedule(int frequency)
		{
			refreshTime=new DateTime();
			this.frequency=frequency;
		}
		public RefreshSchedule(DateTime startTime, int frequency)
		{
			
		}
	  
		public RefreshSchedule( int hour, int minute, int second )
		{
		}
		public bool needsToRefresh(DateTime lastLoadTime)
		{
			return false;
		}
		public void cacheLoaded(DateTime lastLoadTime)
		{
		}
	}
}
