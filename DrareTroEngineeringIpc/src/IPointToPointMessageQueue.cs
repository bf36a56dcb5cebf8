/*
 * Named one-way queue of byte-array messages; Initialize opens it for reading or writing.
 */
using System;

namespace DrareTro.Engineering.Ipc
{
	public interface IPointToPointMessageQueue:IDisposable
	{	
		void Close();
		int Count{get;}
		byte[] Dequeue();
		/// <summary>
		/// The shown implementation returns null once the timeout passes.
		/// </summary>
		byte[] Dequeue(uint timeout);
		int Dequeue(ref byte[] buffer);
		void Enqueue(byte[] buffer);
		void Initialize(string name,PointToPointMessageQueue.AccessMode accessMode,int maxMessageSize,int maxMessageCount);
		string Name{get;}
		bool RemotePeerPresent{get;}
		void Purge();
	}
}
