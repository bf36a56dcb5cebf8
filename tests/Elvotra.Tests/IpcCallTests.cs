/*
 * Checks IpcCallServer and IpcCallClient over queues from
 * PointToPointMessageQueueFactory.Instance. A server set up under a name runs its handler on each
 * request, and a client under the same name sends a request and waits up to its Timeout for the
 * reply. Every test builds a fresh Guid-based name, so it never reaches a server from another
 * test. Between them the tests cover a large payload, per-call timeouts, a late reply, a reply of
 * the wrong type and the queues left open afterwards.
 */
using System;
using System.Threading;
using DrareTro.Engineering.Ipc;
using Xunit;

namespace Elvotra.Tests
{
	/// <summary>
	/// Serves as both request and reply payload.
	/// </summary>
	public class Sum
	{
		public int A;
		public int B;
		public string Text;
	}

	// A server published under a name, called by a client, both through the library's factory
	// and the coredll stand-in.
	public class IpcCallTests
	{
		static IPointToPointMessageQueueFactory factory=PointToPointMessageQueueFactory.Instance;

		/// <summary>
		/// Returns A + B in A and Text upper-cased, keeping a null Text as null; B of the reply
		/// stays 0.
		/// </summary>
		static Sum Add(IpcCallMessage<Sum> message)
		{
			Sum aSum=new Sum();
			aSum.A=message.Data.A+message.Data.B;
			aSum.Text=message.Data.Text==null ? null : message.Data.Text.ToUpperInvariant();
			return aSum;
		}

		[Fact]
		public void ServerAnswersMultiChunkCallsAndUnpublishedNameTimesOut()
		{
			string name="sum"+Guid.NewGuid().ToString("N");
			using(IpcCallServer<Sum,Sum> server=new IpcCallServer<Sum,Sum>(factory,name,Add))
			using(IpcCallClient<Sum,Sum> client=new IpcCallClient<Sum,Sum>(factory,name))
			{
				client.Timeout=5000;
				Assert.True(client.ServerPresent);

				// A 3000-character text, which the test name counts as a call of several chunks;
				// the reply must come back whole and upper-cased.
				string text=new string('x',3000);
				Sum aSum=client.Exec(new Sum{A=2,B=3,Text=text});
				Assert.Equal(5,aSum.A);
				Assert.Equal(text.ToUpperInvariant(),aSum.Text);

				using(IpcCallClient<Sum,Sum> nobody=new IpcCallClient<Sum,Sum>(factory,"nobody"+name))
				{
					// No server runs under this name, so ServerPresent is false and Exec ends with
					// a timeout after 300 ms.
					nobody.Timeout=300;
					Assert.False(nobody.ServerPresent);
					Assert.Throws<IpcCallTimeoutException>(()=>nobody.Exec(new Sum{A=1,B=1}));
				}
			}
		}

		[Fact]
		public void TimeoutIsTheBudgetOfEachCall()
		{
			string name="slow"+Guid.NewGuid().ToString("N");
			// Every reply takes 300 ms, so five calls take 1.5 s in all, more than the 1000 ms
			// Timeout; the test passes only if Timeout limits each call separately.
			using(IpcCallServer<Sum,Sum> server=new IpcCallServer<Sum,Sum>(factory,name,message=>{Thread.Sleep(300);return Add(message);}))
			using(IpcCallClient<Sum,Sum> client=new IpcCallClient<Sum,Sum>(factory,name))
			{
				client.Timeout=1000;
				for(int i=0;i<5;i++)
					Assert.Equal(i+1,client.Exec(new Sum{A=i,B=1}).A);
			}
		}

		[Fact]
		public void LateReplyOfATimedOutCallIsNotTakenForTheNextCall()
		{
			string name="late"+Guid.NewGuid().ToString("N");
			// Only the call with A = 1 sleeps 600 ms, longer than the 200 ms Timeout.
			using(IpcCallServer<Sum,Sum> server=new IpcCallServer<Sum,Sum>(factory,name,message=>{if(message.Data.A==1)Thread.Sleep(600);return Add(message);}))
			using(IpcCallClient<Sum,Sum> client=new IpcCallClient<Sum,Sum>(factory,name))
			{
				client.Timeout=200;
				Assert.Throws<IpcCallTimeoutException>(()=>client.Exec(new Sum{A=1,B=1}));
				client.Timeout=5000;
				// The late reply to the first call (A = 2) can arrive while this call waits;
				// getting 12 shows each reply is matched to its own call.
				Assert.Equal(12,client.Exec(new Sum{A=10,B=2}).A);
			}
		}

		[Fact]
		public void ReplyThatDoesNotReadAsTheReplyTypeFailsTheCallAtOnce()
		{
			string name="wrong"+Guid.NewGuid().ToString("N");
			using(IpcCallServer<Sum,Sum> server=new IpcCallServer<Sum,Sum>(factory,name,Add))
			using(IpcCallClient<Sum,string> client=new IpcCallClient<Sum,string>(factory,name))
			{
				client.Timeout=3000;
				DateTime start=DateTime.Now;
				Assert.Throws<IpcCallCommException>(()=>client.Exec(new Sum{A=1,B=1}));
				// Finishing in under 2 s, well inside the 3 s Timeout, shows the unreadable reply
				// fails the call at once rather than by timing out.
				Assert.True(DateTime.Now-start<TimeSpan.FromSeconds(2));
			}
		}

		// The raw queues through the factory see which ends are still open.
		static bool peerOpen(string queueName,PointToPointMessageQueue.AccessMode mode)
		{
			// Opens the queue with the given mode and reports whether the opposite side is held
			// open; the queue is disposed before returning.
			using(IPointToPointMessageQueue aQueue=factory.Create())
			{
				aQueue.Initialize(queueName,mode,256,100);
				return aQueue.RemotePeerPresent;
			}
		}

		[Fact]
		public void AnsweredCallAndDisposedClientLeaveNoQueueOpen()
		{
			string name="queues"+Guid.NewGuid().ToString("N");
			using(IpcCallServer<Sum,Sum> server=new IpcCallServer<Sum,Sum>(factory,name,Add))
			{
				// Not in a using block, because the test disposes it partway through and then
				// checks the queues.
				IpcCallClient<Sum,Sum> client=new IpcCallClient<Sum,Sum>(factory,name);
				client.Timeout=5000;
				Assert.Equal(3,client.Exec(new Sum{A=1,B=2}).A);
				// Replies come on "__" + name + "__" + client.Id; requests go on "__" + name.
				string replies="__"+name+"__"+client.Id;
				// After the answered call, nobody is left writing on the client's reply queue.
				Assert.False(peerOpen(replies,PointToPointMessageQueue.AccessMode.Read));
				client.Dispose();
				// Once the client is disposed, its reply queue has no reader and the request queue
				// no writer.
				Assert.False(peerOpen(replies,PointToPointMessageQueue.AccessMode.Write));
				Assert.False(peerOpen("__"+name,PointToPointMessageQueue.AccessMode.Read));
			}
		}
	}
}
