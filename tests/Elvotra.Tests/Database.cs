using System;
using System.IO;
using Elvotra.business.util;
using Xunit;

namespace Elvotra.Tests
{
	// Every test that touches Elvotra's data runs in this collection, one at a time, on one fresh
	// copy of the built NutriCIS.sdf: the program's connection pool reads the database's location
	// once per process.
	[CollectionDefinition("Database")]
	public class Database : ICollectionFixture<Database>
	{
		public Database()
		{
			string copy = Path.Combine(Path.GetTempPath(), "elvotra-" + Guid.NewGuid().ToString("N") + ".sdf");
			File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Database).Assembly.Location), "NutriCIS.sdf"), copy);
			Utilities.setDatabase(copy);
		}
	}
}
