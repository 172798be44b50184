// Stand-in for the guest program that the host runs: it prints what the host gave it.
using System;
using System.Configuration;

namespace Guest
{
	static class Guest
	{
		static void Main()
		{
			Console.WriteLine("Guest domain={0} base={1} Greeting={2}", AppDomain.CurrentDomain.FriendlyName, AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["Greeting"]);
		}
	}
}
