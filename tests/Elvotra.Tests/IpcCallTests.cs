using System;
using System.Threading;
using DrareTro.Engineering.Ipc;
using Xunit;

namespace Elvotra.Tests
{
	public class Sum
	{
		public int A;
		public int B;
		public string Text;
	}

	// J11: a server published under a name, called by a client, both through the library's factory
	// and the coredll stand-in.
	public class IpcCallTests
	{
		static IPointToPointMessageQueueFactory factory=PointToPointMessageQueueFactory.Instance;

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

				string text=new string('x',3000);
				Sum aSum=client.Exec(new Sum{A=2,B=3,Text=text});
				Assert.Equal(5,aSum.A);
				Assert.Equal(text.ToUpperInvariant(),aSum.Text);

				using(IpcCallClient<Sum,Sum> nobody=new IpcCallClient<Sum,Sum>(factory,"nobody"+name))
				{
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
			using(IpcCallServer<Sum,Sum> server=new IpcCallServer<Sum,Sum>(factory,name,message=>{Thread.Sleep(300);return Add(message);}))
			using(IpcCallClient<Sum,Sum> client=new IpcCallClient<Sum,Sum>(factory,name))
			{
				client.Timeout=1000;
				for(int i=0;i<5;i++)
					Assert.Equal(i+1,client.Exec(new Sum{A=i,B=1}).A);
			}
		}
	}
}
