/*
 * Keeps the command-line arguments in m_args, then runs a HostForm message loop.
 */
using System;
using System.Windows.Forms;

namespace PBDotNETHost
{
	static class Program
	{
		public static string[] m_args;

		[STAThread]
		static void Main(string[] args)
		{
			m_args = args;
			Application.Run(new HostForm());
		}
	}
}
