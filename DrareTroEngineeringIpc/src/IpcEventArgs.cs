/*
 * Event arguments carrying one settable value of the type parameter.
 */
using System;

namespace DrareTro.Engineering.Ipc
{
	public class IpcEventArgs<TData>:EventArgs
	{
		TData data;

        public TData Data
		{
			get
			{
				return data;
			}
			set
			{
				data=value;
			}
		}
	}
}
