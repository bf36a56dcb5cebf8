/*
 * Runs the IPC call library end to end in one process. A server is published as "shout" with Shout
 * as its handler, and a client on the same factory and name sends strings and gets Reply objects
 * back. A last call to the unpublished "nobody" must end in IpcCallTimeoutException for Main to
 * return 0.
 */
using System;
using DrareTro.Engineering.Ipc;

namespace DrareTro.Engineering.Ipc.Example
{
	// The reply of the example server: the text upper-cased and its word count.
	public class Reply
	{
		public string Text;
		public int Words;
	}

	// Publishes a server under a name and calls it from a client through the queue factory.
	public class Program
	{
		static Reply Shout(IpcCallMessage<string> message)
		{
			Reply aReply=new Reply();
			aReply.Text=message.Data.ToUpperInvariant();
			// Dropping empty entries keeps runs of spaces from counting as words, so "hello from
			// the example" gives 4.
			aReply.Words=message.Data.Split(new char[]{' '},StringSplitOptions.RemoveEmptyEntries).Length;
			return aReply;
		}

		public static int Main(string[] args)
		{
			IPointToPointMessageQueueFactory factory=PointToPointMessageQueueFactory.Instance;
			using(IpcCallServer<string,Reply> server=new IpcCallServer<string,Reply>(factory,"shout",Shout))
			using(IpcCallClient<string,Reply> client=new IpcCallClient<string,Reply>(factory,"shout"))
			{
				client.Timeout=5000;
				Console.WriteLine("ServerPresent: "+client.ServerPresent);

				Reply aReply=client.Exec("hello from the example");
				Console.WriteLine("short call: \""+aReply.Text+"\", "+aReply.Words+" words");

				// Joining 200 nulls gives 199 spaces, and each becomes "word ", so the text is 995
				// characters and the reply reports 199 words.
				string longText=string.Join(" ",new string[200]).Replace(" ","word ");
				aReply=client.Exec(longText);
				Console.WriteLine("long call: "+longText.Length+" characters in, "+aReply.Text.Length+" characters and "+aReply.Words+" words back");

				using(IpcCallClient<string,Reply> nobody=new IpcCallClient<string,Reply>(factory,"nobody"))
				{
					nobody.Timeout=500;
					Console.WriteLine("ServerPresent for an unpublished name: "+nobody.ServerPresent);
					try
					{
						nobody.Exec("anyone there?");
						Console.WriteLine("unexpected reply");
						return 1;
					}
					catch(IpcCallTimeoutException e)
					{
						Console.WriteLine("call to an unpublished name: "+e.GetType().Name+": "+e.Message);
					}
				}
			}
			return 0;
		}
	}
}
