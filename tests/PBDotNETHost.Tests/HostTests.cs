/*
 * Runs the host executable under mono as a child process and checks what it prints. From the build
 * directory, the guest's line must report its domain, base directory and config greeting. With a
 * misspelled permission class in a copied host config, the host must exit nonzero with a
 * TypeLoadException before the guest prints. A third test checks that the version strings follow
 * the version numbers.
 */
using System;
using System.Diagnostics;
using System.IO;
using Sybase.PowerBuilder;
using Xunit;

namespace PBDotNETHost.Tests
{
	public class HostTests
	{
		/// <summary>
		/// Trailing slashes are trimmed so the expected base path is compared without a final '/'.
		/// </summary>
		private static readonly string m_Dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');

		private static Process StartHost(string dir)
		{
			ProcessStartInfo psi = new ProcessStartInfo("mono", "PBDotNETHost.exe");
			psi.WorkingDirectory = dir;
			// Redirecting the output streams requires UseShellExecute to be false.
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			psi.RedirectStandardError = true;
			return Process.Start(psi);
		}

		[Fact]
		public void HostRunsGuestInItsOwnDomain()
		{
			Process p = StartHost(m_Dir);
			try
			{
				var line = p.StandardOutput.ReadLineAsync();
				Assert.True(line.Wait(60000), "no line from the guest");
				Assert.Equal("Guest domain=Guest.exe base=" + m_Dir + " Greeting=hello from Guest.exe.config", line.Result);
			}
			finally
			{
				if (!p.HasExited)
					p.Kill();
			}
		}

		[Fact]
		public void UnknownPermissionClassStopsHostBeforeGuest()
		{
			// A fresh temporary directory keeps the altered config out of the build directory.
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			foreach (string f in new[] { "PBDotNETHost.exe", "Guest.exe", "Guest.exe.config" })
				File.Copy(Path.Combine(m_Dir, f), Path.Combine(dir, f));
			string cfg = File.ReadAllText(Path.Combine(m_Dir, "PBDotNETHost.exe.config"));
			File.WriteAllText(Path.Combine(dir, "PBDotNETHost.exe.config"), cfg.Replace("UIPermission,", "UIPermision,"));
			Process p = StartHost(dir);
			// Both streams are read before waiting, so a full pipe cannot stall the child.
			var output = p.StandardOutput.ReadToEndAsync();
			var error = p.StandardError.ReadToEndAsync();
			if (!p.WaitForExit(60000))
				p.Kill();
			Assert.True(p.HasExited && output.Wait(60000) && error.Wait(60000));
			Assert.NotEqual(0, p.ExitCode);
			Assert.Contains("TypeLoadException", error.Result);
			Assert.DoesNotContain("Guest domain=", output.Result);
			Directory.Delete(dir, true);
		}

		[Fact]
		public void VersionStringsFollowTheNumbers()
		{
			int major = PBBuildDef.MajorVersion, minor = PBBuildDef.MinorRevision;
			Assert.Equal(major + "." + minor + "." + PBBuildDef.FixesRevision, PBBuildDef.VersionName);
			// For example, major 12 and minor 5 must give the suffix "125".
			Assert.Equal(PBBuildDef.PBDllSuffix, "" + major + minor);
			Assert.Equal(major + "." + minor + ".0.0", PBBuildDef.AssemblyVersionString);
		}
	}
}
